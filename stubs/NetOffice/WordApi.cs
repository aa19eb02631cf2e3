// 替身：NetOffice.WordApi。本机没有 Word，也没有 COM：创建 Application 时像 COM 激活那样失败
// （类未注册），其余成员只为编译调用方而在。
using System.Runtime.InteropServices;

namespace NetOffice.WordApi
{
    public class Application
    {
        public Application()
        {
            throw new COMException("没有注册类 Word.Application", unchecked((int)0x80040154));
        }

        public string Version { get; }

        public bool Visible { get; set; }

        public Documents Documents { get; }

        public Selection Selection { get; }

        public void Quit() { }
    }

    public class Documents
    {
        /// <summary>
        /// Gives null for any file, unlike NetOffice, which opens the file in Word and returns its
        /// document.
        /// </summary>
        public Document OpenNoRepairDialog(string file) => null;
    }

    public class Document
    {
        public void Save() { }

        public void ExportAsFixedFormat(string file, Enums.WdExportFormat format, bool open, object a, object b, object c, object d, object e, object f, object g, Enums.WdExportCreateBookmarks bookmarks) { }
    }

    public class Selection
    {
        public Font Font { get; } = new Font();

        public void EndKey() { }
    }

    public class Font
    {
        public Enums.WdColor Color { get; set; }
    }
}

namespace NetOffice.WordApi.Enums
{
    public enum WdColor { wdColorAutomatic = -16777216 }

    public enum WdExportFormat { wdExportFormatPDF = 17, wdExportFormatXPS = 18 }

    public enum WdExportCreateBookmarks { wdExportCreateNoBookmarks = 0, wdExportCreateHeadingBookmarks = 1, wdExportCreateWordBookmarks = 2 }
}

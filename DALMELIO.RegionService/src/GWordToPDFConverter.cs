/*
 * Converts a Word document to PDF through one of two late-bound office automation paths: one
 * drives WPS by its ProgID, the other drives Microsoft Word through NetOffice. Each method starts
 * its own application instance, opens the source, exports it to the destination path, and quits
 * the instance in a finally block even when opening or exporting throws. Only the Word path uses
 * the color and bookmark arguments.
 */
using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using Microsoft.Win32;
using NetOffice.WordApi.Enums;

namespace DALMELIO.RegionService
{
    public static class GWordToPDFConverter
    {
        /// <summary>
        /// 通过WPS将word文档转成PDF
        /// </summary>
        public static void ConvertByWPS(string source, string dest, Color color, bool bookmark)
        {
            // Type.GetTypeFromProgID returns null when the ProgID is not registered, so a machine
            // without WPS fails here before any instance is created.
            var wps_type = Type.GetTypeFromProgID("KWps.Application");
            if (wps_type == default(Type)) throw new Exception("WPS初始化失败，未能获取已安装WPS程序标识");
            dynamic wps = Activator.CreateInstance(wps_type);
            if (wps == null) throw new Exception("初始化WPS实例失败");
            try
            {
                wps.DisplayAlerts = false;
                var doc = wps.Documents.Open(source, Visible: false);
                if (doc == null) throw new Exception("使用WPS打开word文档失败");

                try
                {
                    // The format is passed as a number to the late-bound WPS call. The color and
                    // bookmark arguments are not used on this path.
                    doc.ExportAsFixedFormat(dest, (int)WdExportFormat.wdExportFormatPDF);
                }
                finally
                {
                    doc.Close();
                }
            }
            finally
            {
                wps.Quit();
                wps = null;
            }
        }

        /// <summary>
        /// 通过Word将word文档转成PDF
        /// </summary>
        public static void ConvertByWord(string source, string dest, Color color, bool bookmark)
        {
            NetOffice.WordApi.Application word = null;
            try
            {
                word = new NetOffice.WordApi.Application();
                if (word == null)
                {
                    throw new Exception("Word初始化失败，未安装Word或者不支持的标准版本！");
                }
                else if (word.Version.ToSafeDecimal() < 12)
                {
                    // Releases below 12 are rejected; for example, a version string of "16.0"
                    // passes and "11.0" throws.
                    throw new Exception($"Word版本[{word.Version}]不满足最低要求，请安装 Microsoft Office 2007 或更高版本！");
                }
                word.Visible = false;
                var doc = word.Documents.OpenNoRepairDialog(source);

                if (color != Color.Empty)
                {
                    word.Selection.EndKey();
                    // Word takes colors as a BGR integer while Color is RGB, so blue goes in the
                    // high byte; for example, pure red (R=255, G=0, B=0) gives 255 and pure blue
                    // gives 16711680.
                    word.Selection.Font.Color = (WdColor)(color.B * 65536 + color.G * 256 + color.R);
                    // Saving writes the color change back into the source file itself before the
                    // export.
                    doc.Save();
                }

                if (File.Exists(dest)) File.Delete(dest);
                // With bookmark true, headings become PDF bookmarks, otherwise none are created;
                // the false passed before the Missing values keeps Word from opening the PDF after
                // export.
                var ins_bookmark = bookmark ? WdExportCreateBookmarks.wdExportCreateHeadingBookmarks : WdExportCreateBookmarks.wdExportCreateNoBookmarks;
                doc.ExportAsFixedFormat(dest, WdExportFormat.wdExportFormatPDF, false,
                       Missing.Value,
                       Missing.Value,
                       Missing.Value,
                       Missing.Value,
                       Missing.Value,
                       Missing.Value,
                       Missing.Value,
                       ins_bookmark);
            }
            finally
            {
                if (word != null) word.Quit();
            }
        }
    }
}

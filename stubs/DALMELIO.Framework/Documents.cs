// 替身：框架的文档帮助类。Word/HTML 转 PDF 交给 LibreOffice，PDF 处理交给 PDFsharp；
// 文档查看控件（WPF）只记下所显示的文件；进度条直接在后台线程运行任务。
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Controls;
using PdfSharp.Drawing;
using PdfSharp.Pdf;

namespace DALMELIO.Framework
{
    /// <summary>
    /// 文件扩展名（带点）
    /// </summary>
    public static class FileExt
    {
        public const string PDF = ".pdf";
        public const string DOC = ".doc";
        public const string DOCX = ".docx";
        public const string HTML = ".html";
        public const string XML = ".xml";
        public const string 投标清单 = ".13jt";

        /// <summary>
        /// 图片（IsType 的列表）
        /// </summary>
        public const string Img = ".jpg|.jpeg|.png|.bmp|.gif";
    }

    /// <summary>
    /// 显示一个文档的控件（替身只记下文件）
    /// </summary>
    public class DocumentViewer : UserControl
    {
        public string File { get; set; }
    }

    public static class DocumentHelper
    {
        /// <summary>
        /// 扩展名是否在“a|b”列表中（不分大小写）
        /// </summary>
        public static bool IsType(string path, string exts) =>
            exts.Split('|').Any(e => string.Equals(Path.GetExtension(path), e, StringComparison.OrdinalIgnoreCase));

        /// <summary>
        /// 是否真是 Word 文档：.docx 为 zip，.doc 为复合文档
        /// </summary>
        public static bool IsWord(string path)
        {
            var head = new byte[4];
            using (var f = System.IO.File.OpenRead(path)) f.Read(head, 0, 4);
            return (head[0] == 0x50 && head[1] == 0x4B) || BitConverter.ToUInt32(head, 0) == 0xE011CFD0;
        }

        public static UserControl OpenHtml(string path, HtmlPageModel page, string name) => new DocumentViewer { File = path, DataContext = page };

        public static UserControl OpenPDF(string path, bool canPrint, bool canSave, string name) => new DocumentViewer { File = path };

        /// <summary>
        /// 释放显示中的 PDF（替身不占用文件）
        /// </summary>
        public static void ClosePDF(string path) { }

        public static void FileCopy(string src, string dst) => System.IO.File.Copy(src, dst, true);

        public static void FileDelete(string path) => System.IO.File.Delete(path);
    }

    public static class WordHelper
    {
        public static void WordSaveToPDF(string source, string pdf, bool bookmark) => AsposeWordsHepler.Convert_WordDocument_to_PDF(source, pdf);
    }

    public static class PDFHelperOfIText7
    {
        /// <summary>
        /// 把图片做成一页 PDF
        /// </summary>
        public static void InsertImgToPdf(string image, string pdf)
        {
            using (var doc = new PdfDocument())
            using (var img = XImage.FromFile(image))
            {
                var page = doc.AddPage();
                page.Width = XUnit.FromPoint(img.PointWidth);
                page.Height = XUnit.FromPoint(img.PointHeight);
                using (var g = XGraphics.FromPdfPage(page)) g.DrawImage(img, 0, 0, img.PointWidth, img.PointHeight);
                doc.Save(pdf);
            }
        }
    }

    /// <summary>
    /// 宿主的进度条：替身直接在后台线程运行任务；任务失败时记日志并如宿主一样提示
    /// </summary>
    public class ProgressBarTasker
    {
        public ProgressBarTasker(string title, int steps)
        {
            WorkName = title;
        }

        public int ConsumingTime { get; set; }

        public int Percent { get; set; }

        public string WorkName { get; set; }

        public void StartAsync(Action work, bool closeOnEnd = true) => Task.Run(() =>
        {
            try
            {
                work();
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, WorkName + "失败");
            }
        });

        public void RunAync(Action work, bool closeOnEnd) => StartAsync(work, closeOnEnd);
    }
}

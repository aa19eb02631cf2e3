// 示例：查看器程序（宿主）的最小替代。只做宿主的那部分（地区扩展名由框架替身给出）：
// 问插件是否接受文件，打开它，列出打开的目录树（标题与 PDF 文件）。
using System;
using DALMELIO.ElreTix.FangJianShiZheng.Viewer;
using DALMELIO.Framework;

namespace DALMELIO.Viewer
{
    static class Program
    {
        static int Main(string[] args)
        {
            var module = new GViewerRegionModule();
            // The count check comes first, so args[0] is read only when there is exactly one
            // argument. Both failures print the usage text and exit with 2.
            if (args.Length != 1 || !module.AcceptFile(args[0]))
            {
                Console.Error.WriteLine("用法：DALMELIO.Viewer.exe <文件>");
                return 2;
            }
            try
            {
                // Both casts assume the page types. A failed cast or open lands in the catch,
                // which prints the message and exits with 1.
                var page = (NavTreeMainPageModel)module.AcceptAndOpen(args[0]);
                foreach (var menu in page.NavTree)
                    Console.WriteLine($"{menu.Header}\t{((SignaturePageModel)menu.PageModel).File}");
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(ex.Message);
                return 1;
            }
        }
    }
}

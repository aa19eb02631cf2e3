/*
 * Prepares the PDFs for signing and returns one signature menu per PDF. It empties and recreates
 * 示范文本, converts each visible node of 资格审查文件, 商务文件 and 技术文件, in that order, into a PDF named by
 * its bookmark, and, when the project has a bill, first renders HTML cover or general-description
 * items to PDF and then has BQItemToPDF produce 签章投标清单.pdf under the 投标清单 folder.
 */
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using DALMELIO.ComnPkg;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 签章前的转换：文档树的各可见节点转成 示范文本\&lt;书签&gt;.pdf，有清单时清单合成 投标清单\签章投标清单.pdf
    /// </summary>
    public static class ConvertFilesHelper
    {
        private static string WorkDir => ServiceManager.SlnService.CurrentSln.WorkDir;

        /// <summary>
        /// 转换并返回签章目录树（每个 PDF 一个菜单）
        /// </summary>
        public static ObservableCollection<NavMenu> RunConvert()
        {
            var model = DataModel<Model>.Current;
            var dir = Path.Combine(WorkDir, "示范文本");
            // 先清空：不再可见的节点不留旧文件
            GIssuance.File.FolderDelete(dir);
            // Recreated after deletion so every conversion has an existing target folder.
            Directory.CreateDirectory(dir);
            var menus = new ObservableCollection<NavMenu>();
            // Hidden nodes get no PDF and no menu.
            foreach (var node in model.资格审查文件.Concat(model.商务文件).Concat(model.技术文件).Where(n => n.IsVisible))
            {
                var pdf = Path.Combine(dir, node.BookMark + FileExt.PDF);
                GSignatureConverter.TemplateToPDF(new ObservableCollection<TemplateNode> { node }, pdf, false, false, false, "");
                menus.Add(new NavMenu(node.BookMark, new SignaturePageModel(pdf, false, true)));
            }
            if (model.项目信息.是否有清单)
            {
                // 封面、总说明为 HTML 页面时先按清单信息生成 PDF
                foreach (var item in model.投标清单.Where(i => i.类型 == "投标清单" && (i.名称 == "封面" || i.名称 == "总说明") && DocumentHelper.IsType(i.FilePath, FileExt.HTML)))
                    HtmlHelper.SaveHtmlToPDF(Path.Combine(WorkDir, item.FilePath), new 封面PageModel(), Path.Combine(WorkDir, BQSort.投标清单.Name(), item.名称 + FileExt.PDF));
                var pdf = Path.Combine(WorkDir, BQSort.投标清单.Name(), "签章投标清单.pdf");
                GSignatureConverter.BQItemToPDF("", model.投标信息.标段名称, pdf, BQSort.投标清单, false, false, false, "");
                menus.Add(new NavMenu("工程量清单", new SignaturePageModel(pdf, false, true)));
            }
            // Set only after every conversion finished; an exception earlier leaves the flag
            // unchanged.
            model.是否已转换 = true;
            return menus;
        }
    }
}

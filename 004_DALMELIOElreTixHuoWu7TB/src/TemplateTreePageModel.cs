using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Windows.Input;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 文档树页面：一棵模板节点树，用户向节点导入自己的文件
    /// </summary>
    public abstract class TemplateTreePageModel : WpfPageModel
    {
        public abstract ObservableCollection<TemplateNode> Nodes { get; }

        /// <summary>
        /// 把用户文件导入节点：Word 转成 PDF，PDF 直接复制，存为 用户文件\&lt;书签&gt;.pdf
        /// </summary>
        public void ImportUserFile(TemplateNode node, string file)
        {
            var target = Path.Combine("用户文件", node.BookMark + FileExt.PDF);
            var path = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, target);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            if (DocumentHelper.IsType(file, FileExt.DOC + "|" + FileExt.DOCX))
                WordHelper.WordSaveToPDF(file, path, true);
            else if (DocumentHelper.IsType(file, FileExt.PDF) && PDFHelper.IsPDF(file))
                DocumentHelper.FileCopy(file, path);
            else
                throw new Exception($"不支持的文件类型[{Path.GetExtension(file)}]");
            node.UserFile = target;
        }

        public ICommand ImportCommand => new RelayCommand(sender =>
        {
            var node = (TemplateNode)sender;
            var dialog = new System.Windows.Forms.OpenFileDialog { Filter = $"文件({node.UserFileExt})|{node.UserFileExt}" };
            if (dialog.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            try
            {
                ImportUserFile(node, dialog.FileName);
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex, "导入文件失败");
            }
        }, () => true);

        /// <summary>
        /// 可见节点中必须导入而未导入的，加上 HTML 页面按书签统计的错误
        /// </summary>
        public override int SumErrorCount()
        {
            ErrorCount = Count(Nodes);
            return ErrorCount;
        }

        private static int Count(ObservableCollection<TemplateNode> nodes) =>
            nodes.Where(n => n.IsVisible).Sum(n => (n.MustImportUserFile && !n.HasUserFile() ? 1 : 0)
                + (n.IsHtml() && n.PageModel != null ? n.PageModel.SumErrorCount(n.BookMark) : 0) + Count(n.ChildNodes));
    }

    public class 资格审查文件PageModel : TemplateTreePageModel
    {
        public override ObservableCollection<TemplateNode> Nodes => DataModel<Model>.Current.资格审查文件;
    }

    public class 商务标PageModel : TemplateTreePageModel
    {
        public override ObservableCollection<TemplateNode> Nodes => DataModel<Model>.Current.商务文件;
    }

    public class 技术标PageModel : TemplateTreePageModel
    {
        public override ObservableCollection<TemplateNode> Nodes => DataModel<Model>.Current.技术文件;
    }
}

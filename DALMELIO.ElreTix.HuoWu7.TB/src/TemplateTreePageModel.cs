/*
 * Page models for three document trees work the same way: each subclass supplies only its node
 * collection (资格审查文件, 商务文件 or 技术文件 from DataModel<Model>.Current), and the base class walks that
 * tree to count errors. SumErrorCount stores the total in ErrorCount before returning it, so the
 * stored value always matches the returned one.
 */
using System.Collections.ObjectModel;
using System.Linq;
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
        /// 可见节点中必须导入而未导入的，加上 HTML 页面按书签统计的错误
        /// </summary>
        public override int SumErrorCount()
        {
            ErrorCount = Count(Nodes);
            return ErrorCount;
        }

        /// <summary>
        /// Only visible nodes are counted, and a hidden node's children are skipped with it. Each
        /// visible node adds 1 if it must have a user file but has none, plus its HTML page's count
        /// for its bookmark, plus its children's count. For example, a node missing a required
        /// file, with two visible HTML children that report one error each, gives 1 + 1 + 1 = 3.
        /// </summary>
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

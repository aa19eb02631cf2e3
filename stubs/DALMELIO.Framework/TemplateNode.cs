// 替身：框架的标书文档树节点（资格审查、商务、技术文件的模板节点）；不含 WPF 类型。
using System.Collections.ObjectModel;

namespace DALMELIO.Framework
{
    public class TemplateNode : NotifyModel
    {
        /// <summary>
        /// 书签（标题）
        /// </summary>
        public string BookMark { get; set; }

        public bool IsVisible { get; set; }

        public ObservableCollection<TemplateNode> ChildNodes { get; set; } = new ObservableCollection<TemplateNode>();
    }
}

// 替身：宿主的页面模型与导航（菜单树、工具按钮、插件基类）；不含 WPF 类型。
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace DALMELIO.Framework
{
    public delegate void ToolCommand(object sender);

    public class PageModelBase : NotifyModel
    {
        public virtual int SumErrorCount() => 0;

        /// <summary>
        /// 最近一次统计的错误数
        /// </summary>
        public int ErrorCount
        {
            get { return errorCount; }
            set { if (errorCount == value) return; errorCount = value; RaisePropertyChanged("ErrorCount"); }
        }
        private int errorCount;
    }

    /// <summary>
    /// 导航菜单或流程后面的页面
    /// </summary>
    public abstract class WpfPageModel : PageModelBase
    {
        protected WpfPageModel()
        {
            PropertyChanged += OnPropertyChanged;
        }

        /// <summary>
        /// 是否已有界面绑定到本页面（宿主显示页面时设置）
        /// </summary>
        public bool IsBinded { get; set; }

        /// <summary>
        /// 本页面自己的属性改变
        /// </summary>
        protected virtual void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
        }
    }

    /// <summary>
    /// HTML 文档页面的模型；文档树按书签统计错误
    /// </summary>
    public class HtmlPageModel : PageModelBase
    {
        public virtual int SumErrorCount(string bookmark) => 0;

        public string 标段唯一标识
        {
            get { return 标段唯一标识_; }
            set { if (Equals(标段唯一标识_, value)) return; 标段唯一标识_ = value; RaisePropertyChanged("标段唯一标识"); }
        }
        private string 标段唯一标识_;
    }

    /// <summary>
    /// 导航树节点
    /// </summary>
    public class NavMenu
    {
        public NavMenu(string header, WpfPageModel page, string third = "")
        {
            Header = header;
            PageModel = page;
        }

        public string Header { get; set; }

        public WpfPageModel PageModel { get; set; }

        public Func<bool> Visible { get; set; } = () => true;
    }

    /// <summary>
    /// 工具栏按钮
    /// </summary>
    public class NavTool
    {
        public NavTool(string title)
        {
            Title = title;
        }

        public string Title { get; }

        public string IcoImage { get; set; }

        public ToolCommand Command { get; set; }

        public Func<bool> Enabled { get; set; } = () => true;
    }

    /// <summary>
    /// 左侧导航树 + 右侧页面
    /// </summary>
    public class NavTreeMainPageModel : WpfPageModel
    {
        public NavTreeMainPageModel(ObservableCollection<NavMenu> menus)
        {
            NavTree = menus;
        }

        public ObservableCollection<NavMenu> NavTree { get; set; }

        public NavMenu SelectMenu { get; set; }

        /// <summary>
        /// 右侧工作区（打开的页面）
        /// </summary>
        public object WorkPad { get; set; }

        public override int SumErrorCount() => NavTree.Where(m => m.Visible()).Sum(m => m.PageModel?.SumErrorCount() ?? 0);
    }

    /// <summary>
    /// 显示并签章一个 PDF 文件的页面
    /// </summary>
    public class SignaturePageModel : WpfPageModel
    {
        public SignaturePageModel(string file, bool canSign, bool readOnly)
        {
            File = file;
        }

        public string File { get; }
    }

    /// <summary>
    /// 查看器程序的插件基类
    /// </summary>
    public abstract class GEBViewerBase
    {
        public abstract string Version { get; }

        public abstract bool AcceptFile(string file);

        public abstract void CreateModel();

        public abstract void InitWorkBench();

        public abstract WpfPageModel AcceptAndOpen(string file);
    }
}

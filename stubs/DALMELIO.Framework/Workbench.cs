// 替身：投标工具（GEB7 工作台）的插件基类、流程、宿主页面与文档窗口。没有工作台界面：
// 打开的页面与窗口只记录下来，对话框按用户通常的操作回答。
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;

namespace DALMELIO.Framework
{
    /// <summary>
    /// 投标工具的专业模块（插件）基类
    /// </summary>
    public abstract class GTBSolutionBase
    {
        public abstract string Version { get; }

        /// <summary>
        /// 当前地区专业
        /// </summary>
        public RegionInfo Region => ServiceManager.Region;

        public abstract bool AcceptAndVerifyZBFile(string zbfile);

        public abstract void MatchForZBVers(string zbfile);

        public abstract void CreateModel();

        public abstract void InitWorkBench();

        public abstract void SyncZBData(string zbfile);
    }

    /// <summary>
    /// 工作台的一个流程（编制、签章、生成）
    /// </summary>
    public class NavFlow
    {
        public NavFlow(string name, WpfPageModel page)
        {
            Name = name;
            PageModel = page;
        }

        public string Name { get; }

        public string IcoImage { get; set; }

        public Action<NavFlow> Command { get; set; }

        public Func<bool> Enabled { get; set; } = () => true;

        public Func<bool> Visible { get; set; } = () => true;

        public WpfPageModel PageModel { get; set; }

        public int SumErrorCount() => PageModel?.SumErrorCount() ?? 0;
    }

    /// <summary>
    /// 浏览一个文档的页面
    /// </summary>
    public class LookDocumentPageModel : WpfPageModel
    {
        public LookDocumentPageModel(string file, bool readOnly)
        {
            File = file;
        }

        public string File { get; }
    }

    /// <summary>
    /// 文档窗口的页面：标题与文档目录
    /// </summary>
    public class ViewerPageModel : WpfPageModel
    {
        public ViewerPageModel(ObservableCollection<NavMenu> menus, string title)
        {
            Menus = menus;
            Title = title;
        }

        public ObservableCollection<NavMenu> Menus { get; }

        public string Title { get; }
    }

    /// <summary>
    /// 宿主的文档窗口（替身只记录显示与关闭）
    /// </summary>
    public class Viewer
    {
        public object DataContext { get; set; }

        public void Show() => ServiceManager.LoggerFacade.Write("WINDOW", "显示 " + (DataContext as ViewerPageModel)?.Title, null);

        public void Close() => ServiceManager.LoggerFacade.Write("WINDOW", "关闭 " + (DataContext as ViewerPageModel)?.Title, null);
    }

    /// <summary>
    /// 生成投标文件的页面（工作台的页面问用户存放位置后调用 build；替身不显示页面）
    /// </summary>
    public class IssuancePageModel : WpfPageModel
    {
        public IssuancePageModel(Action<string> build, string title, bool showOptions)
        {
            Title = title;
        }

        public string Title { get; }
    }

    public class FileGet
    {
        /// <summary>
        /// 目录下扩展名为 ext 的文件（subDirs 时含子目录）；目录不存在时为空
        /// </summary>
        public static List<FileInfo> getFile(string dir, string ext, bool subDirs, bool hidden)
        {
            if (!Directory.Exists(dir)) return new List<FileInfo>();
            return new DirectoryInfo(dir).GetFiles("*", subDirs ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly)
                .Where(f => string.Equals(f.Extension, ext, StringComparison.OrdinalIgnoreCase) && (hidden || !f.Attributes.HasFlag(FileAttributes.Hidden))).ToList();
        }
    }
}

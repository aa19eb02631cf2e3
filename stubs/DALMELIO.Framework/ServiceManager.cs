// 替身：厂商框架的服务入口（宿主 GEB7 工作台提供的日志、根目录、工作台、地区与解决方案服务）。
// 本机没有宿主程序：日志写到标准错误输出，其余为宿主在启动时填写的普通属性。
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALMELIO.Framework
{
    public static class ServiceManager
    {
        /// <summary>
        /// 宿主程序的数据根目录
        /// </summary>
        public static string AppRoot { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        public static bool IsDebug { get; set; }

        /// <summary>
        /// 宿主程序目录（可写：临时文件、附带的程序）
        /// </summary>
        public static string ExesRoot { get; set; } = AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// 记录一次操作及其数据
        /// </summary>
        public static void LogAction(FnSort action, System.Collections.Generic.Dictionary<string, string> data) =>
            LoggerFacade.Write("ACTION", action + "：" + string.Join("，", data.Select(d => d.Key + "=" + d.Value)), null);

        public static RegionInfo Region { get; } = new RegionInfo();

        public static SlnServiceInfo SlnService { get; } = new SlnServiceInfo();

        public static WorkBench WorkBenchService { get; } = new WorkBench();

        /// <summary>
        /// 当前运行的专业模块（宿主载入模块时设置）
        /// </summary>
        public static GTBSolutionBase RModule { get; set; }

        /// <summary>
        /// 工作台各流程的错误总数
        /// </summary>
        public static int ErrorCount => WorkBenchService.FlowPads.Sum(f => f.SumErrorCount());

        /// <summary>
        /// 页面模型的窗口：按名称找（XxxPageModel 对应窗口 Xxx），以页面模型为数据上下文
        /// </summary>
        public static System.Windows.Window CreateWindow(WpfPageModel page)
        {
            var name = page.GetType().Name.Substring(0, page.GetType().Name.Length - "PageModel".Length);
            var type = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes()).First(t => t.Name == name && typeof(System.Windows.Window).IsAssignableFrom(t));
            var window = (System.Windows.Window)Activator.CreateInstance(type);
            window.DataContext = page;
            return window;
        }

        public static Logger LoggerFacade { get; } = new Logger();

        public static void LogDebug(string msg) => LoggerFacade.Write("DEBUG", msg, null);

        public static void LogError(string msg, Exception ex) => LoggerFacade.Error(msg, ex);

        public static void LogError(Exception ex) => LoggerFacade.Error(ex);

        /// <summary>
        /// 记录并提示（替身的提示只记录）
        /// </summary>
        public static void LogAndShow(Exception ex) => LoggerFacade.Write("SHOW", ex.Message, ex);

        public static void LogAndShow(Exception ex, string msg) => LoggerFacade.Write("SHOW", msg, ex);

        public static void LogAndShow(string msg, Exception ex) => LoggerFacade.Write("SHOW", msg, ex);
    }

    /// <summary>
    /// 操作类别
    /// </summary>
    public enum FnSort
    {
        合并招标文件
    }

    public class Logger
    {
        public void Error(string msg, Exception ex) => Write("ERROR", msg, ex);

        public void Error(Exception ex) => Write("ERROR", ex?.Message, ex);

        public void Error(string msg) => Write("ERROR", msg, null);

        internal void Write(string level, string msg, Exception ex)
        {
            Console.Error.WriteLine($"{DateTime.Now:yyyy-MM-dd HH:mm:ss.fff} [{level}] {msg}{(ex == null ? "" : Environment.NewLine + ex)}");
        }
    }

    /// <summary>
    /// 当前地区专业：标识由宿主设置；各类文件的扩展名（带点）为宿主给本地区设的值
    /// </summary>
    public class RegionInfo
    {
        public string 专业标识 { get; set; }

        public ExtNames 扩展名 { get; } = new ExtNames();

        public class ExtNames
        {
            public string 招标文件 { get; set; } = ".jszf";
            public string 答疑文件 { get; set; } = ".jscf";
            public string 投标文件 { get; set; } = ".jstf";
            public string 未加密投标文件 { get; set; } = ".njstf";
            public string 控制价文件 { get; set; } = ".jsbf";
        }
    }

    public class SlnServiceInfo
    {
        /// <summary>
        /// 当前打开的解决方案
        /// </summary>
        public Solution CurrentSln { get; set; } = new Solution();

        /// <summary>
        /// 保存解决方案
        /// </summary>
        public void SaveSln() => CurrentSln.SaveData();
    }

    public class Solution
    {
        /// <summary>
        /// 解决方案的工作目录
        /// </summary>
        public string WorkDir { get; set; }

        public string SlnName { get; set; }

        public ProjectInfo Project { get; set; } = new ProjectInfo();

        /// <summary>
        /// 保存解决方案数据（当前模型）
        /// </summary>
        public void SaveData() => GCache.Save();
    }

    public class ProjectInfo
    {
        /// <summary>
        /// 创建工程的程序版本
        /// </summary>
        public string CreateVers { get; set; }
    }

    /// <summary>
    /// 工作台：流程、工具栏与调试工具
    /// </summary>
    public class WorkBench
    {
        public ObservableCollection<NavTool> ToolPads { get; } = new ObservableCollection<NavTool>();

        public ObservableCollection<NavTool> DebugTools { get; } = new ObservableCollection<NavTool>();

        public ObservableCollection<NavFlow> FlowPads { get; } = new ObservableCollection<NavFlow>();

        public void OpenPage(NavFlow flow)
        {
            ServiceManager.LoggerFacade.Write("PAGE", "打开 " + flow?.Name, null);
        }
    }
}

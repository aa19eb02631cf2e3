/*
 * Runs a hidden window that hosts an Hprose HTTP server at a given URL and exposes this process's
 * methods to remote callers by name. Which names are added depends on the service key: "document"
 * exposes Word-to-PDF conversion, and any other key exposes module registration and environment
 * checks. Every remote call passes through HproseMethodWorker, which runs it on the form's UI
 * thread and records its timing in RegionService.FuncLogs. Registering a module loads a plugin
 * assembly from inside the executable directory and caches its instances per path in a static
 * dictionary. It then publishes every public method of the first matching plugin under that
 * method's own name.
 */
using DALMELIO.Framework;
using DALMELIO.ElreTix.FangJianShiZheng.Viewer;
using Hprose.Server;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using Microsoft.Win32;

namespace DALMELIO.RegionService
{
    public class frmRegistService : Form
    {
        /// <summary>
        /// Address the Hprose listener binds to; it is fixed at construction and read once by
        /// StartService.
        /// </summary>
        private string ServiceUrl;
        /// <summary>
        /// Selects which method set StartService exposes. It also builds the debug key, the log
        /// prefix and the window title.
        /// </summary>
        private string ServiceKey;
        private HproseHttpListenerServer Server;
        /// <summary>
        /// Set only after _Register_Module has loaded and added every plugin without throwing;
        /// _Is_Registed_Module reports it to callers.
        /// </summary>
        private bool IsRegistedService = false;
        private IntPtr ParentHandle;

        public string ExesRoot
        {
            get { return System.AppDomain.CurrentDomain.BaseDirectory; }
        }

        /// <summary>
        /// 获取INI配置路径
        /// </summary>
        public string setting_ini
        {
            // setting.ini is looked up two parent levels above the base directory, so for a base
            // directory X\Y\Z the file is X\setting.ini.
            get { return Path.Combine(new DirectoryInfo(this.ExesRoot).Parent.Parent.FullName, "setting.ini"); }
        }

        private bool IsDebug = false;
        /// <summary>
        /// Static, so it is shared by every instance in the process. It is keyed by the exact
        /// full-path string, and a second registration of the same file reuses the same plugin
        /// instances instead of constructing new ones.
        /// </summary>
        private static Dictionary<string, List<IRegionService>> modulesCache = new Dictionary<string, List<IRegionService>>();

        public frmRegistService(string url,string servicekey, IntPtr parent)
        {           
            InitializeComponent();
            this.ServiceUrl = url;
            this.ServiceKey = servicekey;
            // Reads the key "<ServiceKey>_debug", for example "signature_debug", and defaults to
            // false when it is absent. It gates the debugger launch and the timing logs.
            IsDebug = IniHelper.Get(setting_ini, string.Format("{0}_debug", this.ServiceKey), false);
            this.ParentHandle = parent;
            // From this call on, the listener accepts requests, so methods added in StartService
            // become callable remotely.
            this.StartService();
            // Publishes the key on the static RegionService so code outside this form can read it.
            RegionService.ServiceKey = servicekey;
        }

        /// <summary>
        /// Shrinks the window to a zero-size, borderless point near the top center of the primary
        /// screen. Opacity 1 replaces the designer's 0.
        /// </summary>
        private void frmRegistService_Shown(object sender, EventArgs e)
        {
            //根据屏幕宽获取一半
            int screenBanncenter = Screen.PrimaryScreen.WorkingArea.Width / 2;
            this.FormBorderStyle = FormBorderStyle.None;
            this.ShowInTaskbar = false;
            //设置为0，我们的Form变成一1像素的点放在屏幕的上方，您就随便找吧
            this.Size = new Size(0, 0);
            //设置位置
            this.Location = new Point(screenBanncenter, 5);
            //设置透明度
            this.Opacity = 1;
            this.Text = this.ServiceKey;

            // The popup hooker starts only when "hooker_enable" is not set to false; a missing key
            // counts as true.
            if (IniHelper.Get(setting_ini, "hooker_enable", true))
            {
                WindowOwnerHooker.Start(this.ServiceKey);
                ServiceManager.LogDebug("WindowOwnerHooker：弹窗监控已启动。。。");
            }
        }

        /// <summary>
        /// 开始启动Hprose服务
        /// </summary>
        private void StartService()
        {
            this.Server = new HproseHttpListenerServer(this.ServiceUrl);
            this.Server.IsCrossDomainEnabled = true;
            // Routes every incoming call, including plugin methods added later, through
            // HproseMethodWorker rather than invoking directly.
            this.Server.InvokeMethodWorker = HproseMethodWorker;

            //通用方法
            this.Server.Add("_Connect_Region_Service", this);
            this.Server.Add("_Regist_Parent", this);
            //签章服务方法
            if (this.ServiceKey == "document")
            {
                this.Server.Add("_Convert_To_PDF", this);
            }
            else
            {
                this.Server.Add("_Is_Registed_Module", this);
                this.Server.Add("_Register_Module", this);
                this.Server.Add("Check_Module_Environment", this);
            }
            this.Server.Start();
        }

        private object HproseMethodWorker(object obj, MethodInfo method, object[] param)
        {
            // Control.Invoke runs the call on the thread owning the form and blocks the listener
            // thread until it finishes. As a result, remote calls execute one at a time on the UI
            // thread, and the return value or exception comes back to the listener.
            return Invoke(new Func<object>(() =>
            {
                //开始记录本次日志
                var guid = GuidHelper.GetGuid();
                //生成日志对象
                var func = string.Format("{0}.{1}", this.ServiceKey, method.Name);
                // Each call gets its own GUID entry, which the finally block reads back to stamp
                // the end time and compute the elapsed milliseconds.
                RegionService.FuncLogs.Add(guid, new FuncLoging(func, DateTime.Now));
                try
                {
                    if(this.IsDebug) ServiceManager.LogDebug(string.Format("[{0}]RunProcessService：开始执行[{1}]", guid, RegionService.FuncLogs[guid].Func));
                    return method.Invoke(obj, param);
                }
                catch (Exception ex)
                {
                    ServiceManager.LogError("进程服务方法引发异常", ex);
                    // Rethrown after logging so the exception reaches the Hprose caller instead of
                    // being swallowed.
                    throw ex;
                }
                finally
                {
                    RegionService.FuncLogs[guid].SetEnd(DateTime.Now);
                    if (this.IsDebug) ServiceManager.LogDebug(string.Format("[{0}]RunProcessService：完成执行[{1}][{2}ms]", guid, RegionService.FuncLogs[guid].Func, RegionService.FuncLogs[guid].ElapsedTime.TotalMilliseconds));
                }
            }));
        }

        /// <summary>
        /// 获取NP进程ID
        /// </summary>
        public int _Connect_Region_Service()
        {          
            // Returns the OS process id, letting a caller confirm the service is reachable and
            // identify this process.
            return Process.GetCurrentProcess().Id;
        }

        public void _Regist_Parent(long handle)
        {
            WindowOwnerHooker.RegistParent(handle);
        }

        /// <summary>
        /// Stays false if any step of _Register_Module threw, even when some plugin methods were
        /// already added before the failure.
        /// </summary>
        public bool _Is_Registed_Module()
        {
            return IsRegistedService;
        }

        /// <summary>
        /// Steps run in order: resolve and confine the path, record the module directory, load the
        /// plugins, then add signature, security and multi-security methods. Any failure is
        /// rewrapped as a G7Exception.
        /// </summary>
        public void _Register_Module(string filename)
        {
            try
            {
                var beginTime = DateTime.Now;
                //判断是否调试模式
                if (!IsRegistedService && IsDebug) Debugger.Launch();
                filename = ModuleFile(filename);
                RegionService.ModulesRoot = Path.GetDirectoryName(filename);
                var modules = LoadModules(filename);
                //签章服务方法 
                RegistISignDocumentService(modules);
                RegistISecurityService(modules);
                RegistISecurityMultService(modules);
                IsRegistedService = true;
                if (IsDebug) ServiceManager.LogDebug(string.Format("注册服务耗时：{0}ms", (DateTime.Now - beginTime).TotalMilliseconds));
            }
            catch (Exception ex)
            {
                // Key "signature" maps to the signature label; any other key maps to the CA label.
                var svrName = ServiceKey == "signature" ? "签章" : "CA加解密";
                throw new G7Exception(string.Format("注册{0}服务异常，请确保{1}驱动已安装。", svrName,svrName), ex);
            }
        }

        /// <summary>
        /// Only the first plugin implementing ISignDocument is used. Type.GetMethods returns all
        /// public methods, including those inherited from object, so each of those names is added
        /// too.
        /// </summary>
        private void RegistISignDocumentService(List<IRegionService> list)
        {
            var plugin = list.FirstOrDefault(p => p is ISignDocument);
            if (plugin != null)
            {
               
                foreach (var method in plugin.GetType()?.GetMethods())
                {
                    this.Server.Add(method.Name, plugin);
                }
                // The quit hook does nothing if the chosen plugin does not also implement
                // ISignatrueService.
                RegionService.QuitFunc = () =>
                {
                    (plugin as ISignatrueService)?.QuitService();
                };
            }

        }

        /// <summary>
        /// The ISecurity and ISecurityAutoXml lookups are independent, so one plugin instance
        /// implementing both has its methods added in both loops.
        /// </summary>
        private void RegistISecurityService(List<IRegionService> list)
        {
            var plugin = list.FirstOrDefault(p => p is ISecurity);
            if (plugin != null)
            {
                foreach (var method in plugin.GetType()?.GetMethods())
                {
                    this.Server.Add(method.Name, plugin);
                }
            }

            plugin = list.FirstOrDefault(p => p is ISecurityAutoXml);//新增，支持自动生成XML
            if (plugin != null)
            {
                foreach (var method in plugin.GetType()?.GetMethods())
                {
                    this.Server.Add(method.Name, plugin);
                }
            }
        }

        /// <summary>
        /// Adds the methods of the first ISecurityMult plugin; without one, nothing is added and no
        /// error is raised.
        /// </summary>
        private void RegistISecurityMultService(List<IRegionService> list)
        {
            var plugin = list.FirstOrDefault(p => p is ISecurityMult);
            if (plugin != null)
            {
                foreach (var method in plugin.GetType()?.GetMethods())
                {
                    this.Server.Add(method.Name, plugin);
                }
            }

        }

        /// <summary>
        /// 模块须位于进程服务自身目录内，返回其完整路径
        /// </summary>
        private string ModuleFile(string filename)
        {
            // Relative names resolve against the process's current directory, not ExesRoot. The
            // prefix comparison ignores case.
            var path = Path.GetFullPath(filename);
            if (!path.StartsWith(Path.GetFullPath(this.ExesRoot), StringComparison.OrdinalIgnoreCase))
                throw new Exception(string.Format("未能加载模块[{0}]，模块须位于进程服务目录[{1}]内", filename, this.ExesRoot));
            return path;
        }

        private static List<IRegionService> LoadModules(string filename)
        {
            // The file check runs before the cache lookup, so a deleted file throws even when its
            // plugins are already cached.
            if (!File.Exists(filename))
            {
                throw new Exception(string.Format("未能加载模块[{0}]，请重新安装", filename));
            }
            if (modulesCache.ContainsKey(filename)) return modulesCache[filename];

            var modules = new List<IRegionService>();
            // Every exported public, concrete class assignable to IRegionService is created
            // through its parameterless constructor.
            var assembly = Assembly.LoadFile(filename);
            foreach (Type item in assembly.GetExportedTypes())
            {
                if (item != null && item.IsClass && item.IsPublic && !item.IsAbstract)
                {
                    IRegionService service = null;
                    if (typeof(IRegionService).IsAssignableFrom(item))
                        service = Activator.CreateInstance(item) as IRegionService;

                    if (service != null)
                        modules.Add(service);

                }
            }

            // An assembly with no such class throws and is not cached, so a later call retries the
            // full load.
            if (!(modules.Count > 0))
                throw new Exception(string.Format("未能加载模块[{0}]，请检查是否符合规范", filename));

            modulesCache.Add(filename, modules);
            return modulesCache[filename];
        }

        /// <summary>
        /// 检查检错
        /// </summary>
        public EnvironmentResult Check_Module_Environment(string filename)  
        {
            //判断是否调试模式
            if (IsDebug)
            {
                Debugger.Launch();
            }
            // The result starts as success with no messages. Each failing checker flips Result to
            // false and adds its exception message, while the remaining checkers still run.
            var res = new EnvironmentResult { Result = true, Messages = new List<string>() };
            filename = ModuleFile(filename);
            RegionService.ModulesRoot = Path.GetDirectoryName(filename);

            try
            {
                // Set only when at least one checker type exists in either list; otherwise the
                // method returns success with a skip message.
                var hasCheck = false;
                //调用模块方法
                var list = LoadIRunResultChecker(filename);
                foreach (var item in list)
                {
                    hasCheck = true;
                    try
                    {
                        res.Join(item.Execute());
                    }
                    catch (Exception ex)
                    {
                        res.Result = false;
                        res.Messages.Add(ex.Message);
                        ServiceManager.LogError(ex);
                    }
                }

                var list2 = LoadIRunChecker(filename);
                foreach (var item in list2)
                {
                    hasCheck = true;
                    try
                    {
                        item.Execute();
                    }
                    catch (Exception ex)
                    {
                        res.Result = false;
                        res.Messages.Add(ex.Message);
                        ServiceManager.LogError(ex);
                    }
                }
                if (!hasCheck)
                {
                    ServiceManager.LogDebug(string.Format("模块未实现IRunChecker接口[{0}]", filename));

                    res.Messages.Add("未实现接口，跳过检查");
                    return res;
                }

                // The completion message is added only when no checker, and nothing merged through
                // Join, produced a message.
                if (!(res.Messages.Count > 0))
                    res.Messages.Add("检查完成，未发现驱动异常 ----- √");

                return res;
            }
            catch (Exception ex)
            {
                // Reached when loading the assembly or its checkers throws; ModuleFile errors
                // above this try propagate to the caller instead.
                res.Result = false;
                res.Messages.Add(ex.Message);
                ServiceManager.LogError(ex);
            }
            return res;
        }

        /// <summary>
        /// Unlike LoadModules, a missing file yields an empty list rather than an exception.
        /// Nothing is cached, so each call creates fresh checker instances.
        /// </summary>
        private static List<IRunChecker> LoadIRunChecker(string filename)
        {
            var modules = new List<IRunChecker>();
            if (File.Exists(filename))
            {
                var assembly = Assembly.LoadFile(filename);
                foreach (Type item in assembly.GetExportedTypes())
                {
                    if (item != null && item.IsClass && item.IsPublic && !item.IsAbstract)
                    {
                        IRunChecker check = null;
                        if (typeof(IRunChecker).IsAssignableFrom(item))
                            check = Activator.CreateInstance(item) as IRunChecker;

                        if (check != null)
                            modules.Add(check);


                    }
                }
            }
            return modules;
        }

        /// <summary>
        /// Same loading rules as LoadIRunChecker, but it collects IRunResultChecker types, whose
        /// Execute result is merged into the environment result.
        /// </summary>
        private static List<IRunResultChecker> LoadIRunResultChecker(string filename)
        {
            var modules = new List<IRunResultChecker>();
            if (File.Exists(filename))
            {
                var assembly = Assembly.LoadFile(filename);
                foreach (Type item in assembly.GetExportedTypes())
                {
                    if (item != null && item.IsClass && item.IsPublic && !item.IsAbstract)
                    {
                        IRunResultChecker check = null;
                        if (typeof(IRunResultChecker).IsAssignableFrom(item))
                            check = Activator.CreateInstance(item) as IRunResultChecker;

                        if (check != null)
                            modules.Add(check);


                    }
                }
            }
            return modules;
        }
        /// <summary>
        /// 转PDF
        /// </summary>
        public void _Convert_To_PDF(string sourceword,string destpdf,Color color,bool bookmark )
        {
            //判断是否调试模式
            if (IsDebug)
            {
                Debugger.Launch();
            }
            //只将DOC或DOCX文件转为PDF文件
            if (!DocumentHelper.IsType(sourceword, FileExt.DOC + "|" + FileExt.DOCX) || !DocumentHelper.IsType(destpdf, FileExt.PDF))
            {
                throw new Exception("只能将doc、docx格式的文件转换为pdf文件。");
            }
            //首先判断DOC或DOCX文件是否已加密
            if (AsposeWordsHepler.IsEncrypt(sourceword))
            {
                throw new Exception("文件导入失败，请清除文件密码后重新导入。");
            }
            //使用AsposeWords 转换        
            try
            {
                // The converters form a chain: each success returns at once, and each failure is
                // logged and jumps to the next.
                AsposeWordsHepler.Convert_WordDocument_to_PDF(sourceword, destpdf);                
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("使用AsposeWords转PDF异常", ex);          
                goto TryWPS;
            }

            return;

            //用WPS转，兼容 卷 版本
            TryWPS:
            try
            {
                // The administrator check only feeds the log line and does not change how
                // ConvertByWPS is called.
                WindowsIdentity current = WindowsIdentity.GetCurrent();
                WindowsPrincipal windowsPrincipal = new WindowsPrincipal(current);
                string curUserType = windowsPrincipal.IsInRole(WindowsBuiltInRole.Administrator) ? "管理员":"普通用户";              
                ServiceManager.LogDebug($"开始文件转换，当前运行权限：{curUserType}");
                GWordToPDFConverter.ConvertByWPS(sourceword, destpdf, color, bookmark);
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("使用WPS转PDF异常", ex);
                goto TryOffice;
            }

            return;
            //调用Word 
            TryOffice:
            try
            {
                // Last converter in the chain; if it also fails, the caller gets one generic
                // message asking for a manual conversion.
                GWordToPDFConverter.ConvertByWord(sourceword, destpdf, color, bookmark);
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("使用Word转PDF异常", ex);
                goto ConvertFail;
            }    

            return;

            ConvertFail:
            throw new Exception("调用本机Word转PDF组件失败\n提示：请手动将该文件转换为PDF格式文件后，再重试导入。");

        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer components only when called from Dispose(true).
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmRegistService));
            this.SuspendLayout();
            // 
            // frmRegistService
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(100, 30);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmRegistService";
            this.Opacity = 0;
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "GEB7进程服务";
            this.Shown += new System.EventHandler(this.frmRegistService_Shown);
            this.ResumeLayout(false);

        }

        #endregion

        #endregion
    }

}

/*
 * Starts a region service process for a host: it takes the host's process id, a service url and a
 * service key from the command line, adds a firewall rule for itself, refuses to start twice for
 * the same url, and runs the registration form owned by the host's main window. A background
 * thread polls every three seconds, warns about service calls running over five minutes, and shuts
 * the service down and kills this process when the host disappears or the user cancels. Any
 * startup failure is written to RegionService.log beside the executable instead of being shown.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Windows.Forms;
using DALMELIO.Framework;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace DALMELIO.RegionService
{
    static class Program
    {
        /// <summary>
        /// 与主线程绑定的进程Id
        /// </summary>
        static int ParentProcessId;

        /// <summary>
        /// 进程标识互斥量，进程存活期间保持持有
        /// </summary>
        static Mutex ProcessMutex;

        [STAThread]
        static void Main(string[] args)
        {
            try
            {
                #region 检查重复启动、加载参数
                // Expected arguments are the parent process id, the service url and the service
                // key, in that order. Any other count aborts startup, and the error goes to the
                // log file.
                if (args == null || args.Length != 3) throw new Exception("启动参数不符合规范要求");
                var service_url = args[1];
                var service_key = args[2];
                // int.Parse throws on a non-numeric id, and the outer catch logs it like any other
                // startup failure.
                ParentProcessId = int.Parse(args[0]);
                #endregion

                #region 防火墙
                try
                {
                    var exe_path = Path.Combine(Application.StartupPath, "DALMELIO.RegionService.exe");
                    // Both netsh commands go through ExecCommand, which catches its own errors and
                    // returns them as text, and that returned text is not inspected here.
                    ExecCommand($"netsh advfirewall firewall add rule name=\"DALMELIO.RegionService.exe In\" dir=in action=allow program=\"{exe_path}\" enable=yes");
                    // After the rule is added the firewall is set on across all profiles; it is never
                    // turned off.
                    ExecCommand($"netsh advfirewall set allprofiles state on");
                }
                catch (Exception ex)
                {
                    Debug.WriteLine(ex.ToString());
                    File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegionServiceFirewall.log"), $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")}：{ex.ToString()}");
                }
                #endregion

                #region 主函数逻辑

                // This must run before any UI starts. The Global\ prefix makes the name unique
                // across sessions, so a second start with the same url throws and exits through
                // the log path.
                CheckProcessMutex($"Global\\{service_url}");

                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                // Registered before the message loop starts, so any later load the runtime cannot
                // satisfy is retried from RegionService.ModulesRoot.
                AppDomain.CurrentDomain.AssemblyResolve += MyResolveEventHandler;

                // Starts the watchdog thread before the message loop; it is a background thread,
                // so it does not keep the process alive after Application.Run returns.
                BindingWithParentProcess();
                // The host's main window handle is passed to the form as the owner. If the parent
                // process is gone, GetProcessById throws and startup is logged as failed. The Process
                // is disposed at once: under Mono an undisposed one keeps a dead parent "found".
                IntPtr parentHandle;
                using (var parent = Process.GetProcessById(ParentProcessId)) parentHandle = parent.MainWindowHandle;
                Application.Run(new frmRegistService(service_url, service_key, parentHandle));

                #endregion
            }
            catch (Exception ex)
            {
                Debug.WriteLine(ex.ToString());
                File.WriteAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "RegionService.log"), $"{DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff")}：{ex.ToString()}");
            }
        }
        /// <summary>
        /// 是否已存在指定标识的进程，如果存在则抛出异常阻止后续执行
        /// </summary>
        /// <param name="mark"></param>
        static void CheckProcessMutex(string mark)
        {
            bool createdNew = false;
            // The mutex is created already owned and kept in a static field, so the name stays
            // taken for as long as this process lives.
            ProcessMutex = new Mutex(true, mark, out createdNew);
            if (!createdNew) throw new Exception($"已存在标识为[{mark}]的进程，不再重复启动");
        }

        /// <summary>
        /// 绑定与父进程的生命、宿亡
        /// </summary>
        static void BindingWithParentProcess()
        {
            // An id of 0 means no watchdog is started.
            if (ParentProcessId != 0)
            {
                var t = new Thread(BindingParent); t.IsBackground = true;
                t.Start();
            }
        }
        static void BindingParent()
        {
            // Keys already reported as slow are kept here, so each long-running call triggers only
            // one prompt; a key leaves the list when its entry completes.
            var IgnoreFuncs = new List<string>();
            while (true)
            {
                try
                {
                    try
                    {
                        if (RegionService.ServiceKey != "document")
                        {
                            // Keys are copied to an array first because completed entries are
                            // removed from the dictionary inside the loop.
                            var keys = RegionService.FuncLogs.Keys.ToArray();
                            foreach (var fKey in keys)
                            {
                                if (RegionService.FuncLogs[fKey].IsComplete)
                                {
                                    IgnoreFuncs.Remove(fKey);
                                    RegionService.FuncLogs.Remove(fKey);
                                }
                                else
                                    if (!IgnoreFuncs.Contains(fKey) && DateTime.Now > RegionService.FuncLogs[fKey].Start.AddMinutes(5))
                                {
                                    // Example: a call logged at 10:00 and still incomplete is
                                    // reported on the first pass after 10:05, then skipped until
                                    // it completes.
                                    IgnoreFuncs.Add(fKey);
                                    ServiceManager.LogDebug($"{RegionService.ServiceName}：{RegionService.FuncLogs[fKey].Func}已经超过5分钟没有响应。");
                                    var msg = $"{RegionService.ServiceName}已经超过5分钟没有响应，是否继续等待？";
                                    if (MessageBox.Show(msg, "确认", MessageBoxButtons.OKCancel) != DialogResult.OK)
                                    {
                                        // Cancel throws into the catch below, which takes the same
                                        // shutdown path as a vanished host.
                                        throw new Exception("进程服务超时，关闭服务");
                                    }
                                }
                            }
                        }

                        // GetProcessById throws ArgumentException once the host has exited, which
                        // is how the host's death is detected.
                        Process.GetProcessById(ParentProcessId).Dispose();
                    }
                    catch
                    {
                        // Shutdown order: remove the window hook, run the registered quit
                        // callback, then kill this process.
                        WindowOwnerHooker.Stop();
                        RegionService.QuitService();
                        Process.GetCurrentProcess().Kill();
                    }
                }
                catch
                { }
                finally
                {
                    // The finally runs after every pass, whether it succeeded or not, which sets
                    // the 3-second poll interval.
                    Thread.Sleep(3000);
                }
            }
        }

        /// <summary>
        /// Runs one command in a hidden cmd.exe on a worker task and polls the shared result string
        /// every 100 ms for up to 5 seconds, returning whatever it holds then, which can be empty.
        /// </summary>
        static string ExecCommand(string command)
        {
            string result = "";
            Task.Run(() =>
            {
                //实例一个Process类，启动一个独立进程
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                try
                {
                    //设定程序名
                    p.StartInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "cmd.exe");
                    //是否使用操作系统shell启动
                    p.StartInfo.UseShellExecute = false;
                    p.StartInfo.RedirectStandardInput = true;
                    //输出信息  
                    p.StartInfo.RedirectStandardOutput = true;
                    p.StartInfo.RedirectStandardError = true;
                    //不显示程序窗口  
                    p.StartInfo.CreateNoWindow = true;
                    //启动程序  
                    p.Start();
                    //向cmd窗口写入命令  
                    p.StandardInput.WriteLine(command + " &exit");
                    p.StandardInput.AutoFlush = true;
                    //获取cmd窗口的输出信息  
                    result = p.StandardOutput.ReadToEnd();
                    // Any stderr text replaces the stdout text entirely and is prefixed with
                    // EXEC_ERROR.
                    var error = p.StandardError.ReadToEnd();
                    if (!string.IsNullOrEmpty(error))
                        result = $"EXEC_ERROR：\n{error}";
                }
                catch (Exception ex)
                {
                    result = $"EXEC_ERROR：\n{ex.ToString()}";
                }
                finally
                {
                    //等待程序执行完退出进程  
                    p.WaitForExit();
                    p.Close();
                }
            });

            var eAt = DateTime.Now.AddSeconds(5);
            while (string.IsNullOrEmpty(result) && DateTime.Now < eAt)
            {
                Thread.Sleep(100);
            }

            // Only the text after the last "&exit" is kept, which drops everything up to and
            // including the command line that was written to stdin; for example, "C:\>netsh ...
            // &exit\r\nOk." becomes "\r\nOk.".
            if (result.Contains("&exit")) result = result.Substring(result.LastIndexOf("&exit") + 5);
            return result;
        }

        static Assembly MyResolveEventHandler(object sender, ResolveEventArgs args)
        {
            var asmName = new AssemblyName(args.Name);
            // Looks only for the simple name plus ".dll" under ModulesRoot, ignoring version and
            // culture; returning null leaves the load failed.
            var path = Path.Combine(RegionService.ModulesRoot, asmName.Name + ".dll");
            if (File.Exists(path))
            {
                return Assembly.LoadFrom(path);
            }
            return null;
        }
    }
}

/*
 * Starts the region process service under mono for one test and talks to it over HTTP. The
 * constructor picks a free loopback URL, launches the executable with a sleep process's id, the
 * URL and a service key, collects its standard error into Log, and polls the connect method until
 * it answers. Ending the sleep process is what stops the service, and Dispose falls back to
 * killing the service itself.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Newtonsoft.Json.Linq;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 按 README 的方式启动进程服务：mono DALMELIO.RegionService.exe 父进程号 地址 服务标识；
    /// 父进程是一个 sleep，结束它即结束服务
    /// </summary>
    public sealed class RegionServiceHost : IDisposable
    {
        public static string Out => AppDomain.CurrentDomain.BaseDirectory;

        /// <summary>
        /// Started as soon as the host is constructed, before Service, because its id goes on the
        /// service's command line; the sleep lasts at most 600 seconds.
        /// </summary>
        public Process Parent { get; } = Process.Start(new ProcessStartInfo("sleep", "600") { UseShellExecute = false });

        public Process Service { get; }

        public string Url { get; }

        private readonly StringBuilder log = new StringBuilder();

        public string Log { get { lock (log) return log.ToString(); } }

        public RegionServiceHost(string key, string exeFolder = null)
        {
            Url = FreeUrl();
            var exe = Path.Combine(exeFolder ?? Out, "DALMELIO.RegionService.exe");
            Service = Process.Start(new ProcessStartInfo("mono", $"\"{exe}\" {Parent.Id} {Url} {key}") { UseShellExecute = false, RedirectStandardError = true });
            // The handler runs on another thread while Log may be read, so appends and reads share
            // the lock on log.
            Service.ErrorDataReceived += (s, e) => { lock (log) log.AppendLine(e.Data); };
            Service.BeginErrorReadLine();
            // Up to 100 tries 200 ms apart, about 20 seconds plus request time; a refused
            // connection surfaces from .Result as AggregateException, and any other exception
            // escapes at once.
            for (var i = 0; i < 100; i++)
            {
                try
                {
                    Call("_Connect_Region_Service");
                    return;
                }
                catch (AggregateException)
                {
                    Thread.Sleep(200);
                }
            }
            throw new Exception("进程服务未启动：" + Log);
        }

        /// <summary>
        /// 本机一个空闲端口上的地址
        /// </summary>
        public static string FreeUrl()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // The port is read back after the OS assigns one for port 0, then the listener is
            // stopped so the service can bind it.
            var url = $"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}/";
            listener.Stop();
            return url;
        }

        /// <summary>
        /// 调用一个发布的方法，返回 {"result", "args"} 或 {"error"}
        /// </summary>
        public JObject Call(string method, params object[] args)
        {
            using (var client = new HttpClient())
            {
                var body = new JObject { ["method"] = method, ["args"] = JArray.FromObject(args) }.ToString();
                var response = client.PostAsync(Url, new StringContent(body, Encoding.UTF8, "application/json")).Result;
                return JObject.Parse(response.Content.ReadAsStringAsync().Result);
            }
        }

        /// <summary>
        /// 结束父进程，等服务自己退出
        /// </summary>
        public bool EndParentAndWait(int seconds)
        {
            if (!Parent.HasExited) Parent.Kill();
            // The parameterless WaitForExit after the timed one also waits until redirected
            // standard error is drained, so Log is complete once this returns true.
            if (!Service.WaitForExit(seconds * 1000)) return false;
            Service.WaitForExit();
            return true;
        }

        public void Dispose()
        {
            if (!EndParentAndWait(10)) Service.Kill();
        }
    }
}

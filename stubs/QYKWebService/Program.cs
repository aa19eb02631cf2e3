// 替身：企业库网络服务。在本机地址上回答两个方法：
//   GET <前缀>GetAllQyInfo?serial=锁序列号  → 数据目录中 <锁序列号>.xml 的内容（ZhengType XML；没有时为空的 ZhengType）
//   GET <前缀>GetSysDate                    → 服务器时间 yyyy-MM-dd HH:mm:ss
// 用法：DALMELIO.QYKWebService.exe http://127.0.0.1:8412/ <数据目录> [父进程号：父进程结束时服务也结束]
using System;
using System.Diagnostics;
using System.Threading;
using System.IO;
using System.Net;
using System.Text;

namespace DALMELIO.QYKWebService
{
    static class Program
    {
        static void Main(string[] args)
        {
            var listener = new HttpListener();
            listener.Prefixes.Add(args[0]);
            listener.Start();
            Console.WriteLine($"企业库服务：{args[0]}，数据目录 {args[1]}");
            if (args.Length > 2)
                new Thread(() =>
                {
                    while (true)
                    {
                        try
                        {
                            Process.GetProcessById(int.Parse(args[2])).Dispose();
                        }
                        catch (ArgumentException)
                        {
                            Environment.Exit(0);
                        }
                        Thread.Sleep(1000);
                    }
                }) { IsBackground = true }.Start();
            while (true)
            {
                var context = listener.GetContext();
                var method = context.Request.Url.Segments[context.Request.Url.Segments.Length - 1];
                string answer;
                if (method == "GetSysDate")
                    answer = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
                else if (method == "GetAllQyInfo")
                {
                    var file = Path.Combine(args[1], Path.GetFileName(context.Request.QueryString["serial"] ?? "") + ".xml");
                    answer = File.Exists(file) ? File.ReadAllText(file) : "<ZhengType><Main Type=\"A0\" /></ZhengType>";
                }
                else
                {
                    context.Response.StatusCode = 404;
                    answer = "";
                }
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "text/plain; charset=utf-8";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }
    }
}

// 替身：Hprose 的 HTTP 服务端。本机没有 Hprose 客户端，报文改用小巧的 JSON：
// POST {"method": 名称, "args": [...]}，回答 {"result": ..., "args": [调用后的参数，含 out 值]} 或 {"error": 消息}。
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace Hprose.Server
{
    public class HproseHttpListenerServer
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Tuple<object, MethodInfo>> methods = new Dictionary<string, Tuple<object, MethodInfo>>();

        public HproseHttpListenerServer(string url)
        {
            listener.Prefixes.Add(url);
        }

        public bool IsCrossDomainEnabled { get; set; }

        /// <summary>
        /// 设置后每次调用都经由它执行
        /// </summary>
        public Func<object, MethodInfo, object[], object> InvokeMethodWorker { get; set; }

        /// <summary>
        /// 发布 target 上名为 name 的公共实例方法；同名同参数个数时后加的生效
        /// </summary>
        public void Add(string name, object target)
        {
            lock (methods)
            {
                foreach (var m in target.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance).Where(m => m.Name == name))
                    methods[name + "/" + m.GetParameters().Length] = Tuple.Create(target, m);
            }
        }

        public void Start()
        {
            listener.Start();
            new Thread(() =>
            {
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    ThreadPool.QueueUserWorkItem(_ => Handle(context));
                }
            }) { IsBackground = true }.Start();
        }

        private void Handle(HttpListenerContext context)
        {
            JObject answer;
            try
            {
                var request = JObject.Parse(new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd());
                var args = (request["args"] as JArray) ?? new JArray();
                Tuple<object, MethodInfo> entry;
                lock (methods)
                {
                    if (!methods.TryGetValue((string)request["method"] + "/" + args.Count, out entry))
                        throw new MissingMethodException($"未发布的方法[{request["method"]}]");
                }
                var parameters = entry.Item2.GetParameters();
                var values = parameters.Select((p, i) => p.IsOut ? null : args[i].ToObject(p.ParameterType.IsByRef ? p.ParameterType.GetElementType() : p.ParameterType)).ToArray();
                var result = InvokeMethodWorker != null ? InvokeMethodWorker(entry.Item1, entry.Item2, values) : entry.Item2.Invoke(entry.Item1, values);
                answer = new JObject { ["result"] = result == null ? null : JToken.FromObject(result), ["args"] = JArray.FromObject(values.Select(v => v ?? "")) };
            }
            catch (Exception ex)
            {
                while ((ex is TargetInvocationException || ex is AggregateException) && ex.InnerException != null) ex = ex.InnerException;
                answer = new JObject { ["error"] = ex.Message };
            }
            var bytes = Encoding.UTF8.GetBytes(answer.ToString(Formatting.None));
            if (IsCrossDomainEnabled) context.Response.AddHeader("Access-Control-Allow-Origin", "*");
            context.Response.ContentType = "application/json; charset=utf-8";
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }
    }
}

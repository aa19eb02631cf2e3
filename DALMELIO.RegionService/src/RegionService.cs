/*
 * Holds static state shared across the process: the quit callback run on shutdown, the folder
 * searched for extra assemblies, the service key, and a table of timed service calls, each a
 * FuncLoging that records a start and, once SetEnd is called, an end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DALMELIO.RegionService
{
    public class RegionService
    {
        internal static void QuitService()
        {
            if (QuitFunc != null) QuitFunc();
        }

        public static Action QuitFunc { get; internal set; }

        /// <summary>
        /// 服务外挂模块加载路径
        /// </summary>
        public static string ModulesRoot { get; internal set; }

        public static string ServiceKey { get; set; }

        /// <summary>
        /// Any key other than "security" or "signature", null included, maps to the third name.
        /// </summary>
        public static string ServiceName => ServiceKey == "security" ? "加解密驱动" : (ServiceKey == "signature" ? "签章驱动" : "文件转换服务");

        public static Dictionary<string, FuncLoging> FuncLogs = new Dictionary<string, FuncLoging>();
    }

    public class FuncLoging
    {
        public string Func { get; private set; }

        public DateTime Start { get; private set; }

        public DateTime End { get; private set; }

        public bool IsComplete { get; private set; }

        /// <summary>
        /// Only meaningful after SetEnd; for example, Start 10:00 and End 10:02 give 2 minutes.
        /// </summary>
        public TimeSpan ElapsedTime => End - Start;

        public FuncLoging(string name, DateTime start)
        {
            Func = name;
            Start = start;
        }

        public void SetEnd(DateTime end)
        {
            this.End = end;
            IsComplete = true;
        }
    }
}

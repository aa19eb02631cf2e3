/*
 * Calls the enterprise library web service by HTTP GET; the base URL is reread from the ini beside
 * this assembly on every call, and GetSysDate caches server time statically.
 */
using System;
using System.IO;
using System.Net;
using System.Text;
using DALMELIO.Framework;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    /// 企业库网络服务的客户端；服务地址取自本程序集旁的 ini（[system] QYKWebService_URL）
    /// </summary>
    public static class QYKWebServiceHelper
    {
        public static string Url => IniHelper.Get(Path.ChangeExtension(typeof(QYKWebServiceHelper).Assembly.Location, "ini"), "QYKWebService_URL", "http://127.0.0.1:8412/");

        private static string sysDate;

        /// <summary>
        /// 服务器时间；取过一次后沿用，refresh 时重新取
        /// </summary>
        public static string GetSysDate(bool refresh = false)
        {
            // A failed call throws before the assignment, so the cached value stays as it was.
            if (refresh || sysDate == null) sysDate = Call("GetSysDate", "");
            return sysDate;
        }

        /// <summary>
        /// 锁序列号对应企业的全部企业库资料（ZhengType XML）
        /// </summary>
        public static string GetAllQyInfo(string lockSerial) => Call("GetAllQyInfo", lockSerial);

        private static string Call(string method, string arg)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
                return client.DownloadString($"{Url.TrimEnd('/')}/{method}?serial={Uri.EscapeDataString(arg)}");
        }
    }
}

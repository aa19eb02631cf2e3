/*
 * Helpers that put the test process in the state the workbench prepares for the goods module: a
 * fresh solution directory with an initialised Model, a company-library web service running as a
 * child process, and the XML reply that service gives for one company. StartQykService rewrites
 * the CompanyPkg ini that every test reads. Its IDisposable must therefore be disposed to restore
 * the ini and end the process. QykReply has no side effects and builds a new tree on each call.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DALMELIO.ElreTix.HuoWu7.TB;
using DALMELIO.Framework;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 做工作台为货物模块做的事：新解决方案目录、载入项目模板；企业库替身服务
    /// </summary>
    public static class GoodsModuleHost
    {
        public static string NewSolution()
        {
            var dir = TestFiles.TempDir();
            ServiceManager.SlnService.CurrentSln.WorkDir = dir;
            // Creates the model that DataModel<Model>.Current returns to the tests for this
            // solution.
            GCache.Init<Model>();
            return dir;
        }

        /// <summary>
        /// 启动企业库替身服务（本机一个空闲端口，空数据目录），客户端的设置（ini 的 QYKWebService_URL）指向它；
        /// 释放时服务结束、设置复原
        /// </summary>
        public static IDisposable StartQykService()
        {
            var url = RegionServiceHost.FreeUrl();
            // Runs the service under mono with its URL, a new empty data directory and this
            // process's id. Standard output is redirected so the next line can wait on it.
            var service = Process.Start(new ProcessStartInfo("mono", $"\"{Path.Combine(RegionServiceHost.Out, "DALMELIO.QYKWebService.exe")}\" {url} \"{TestFiles.TempDir()}\" {Process.GetCurrentProcess().Id}") { UseShellExecute = false, RedirectStandardOutput = true });
            // Blocks until the service prints its first line, so callers only proceed once the
            // service has produced output.
            service.StandardOutput.ReadLine();
            var ini = Path.Combine(RegionServiceHost.Out, "DALMELIO.CompanyPkg.ini");
            // The old ini text is kept so disposal can write it back. Meanwhile the whole file is
            // replaced by a single [system] section holding the URL, with CRLF line ends.
            var setting = File.ReadAllText(ini);
            File.WriteAllText(ini, $"[system]\r\nQYKWebService_URL={url}\r\n");
            return new Stop(() =>
            {
                // The ini is restored before the process is killed. A caller that never disposes
                // leaves the ini pointing at this test URL.
                File.WriteAllText(ini, setting);
                service.Kill();
            });
        }

        /// <summary>
        /// Runs the given action each time Dispose is called, so disposing twice runs it twice.
        /// </summary>
        private sealed class Stop : IDisposable
        {
            private readonly Action stop;

            public Stop(Action stop) => this.stop = stop;

            public void Dispose() => stop();
        }

        /// <summary>
        /// Builds one reply item: the GUID element, one element per field holding the field name
        /// plus 值, and a DetailZheng proof whose PicItem ids derive from the GUID. For example,
        /// guid pm1 gives FileGuid pm1-pic and FileID pm1-file.
        /// </summary>
        private static XElement Item(string tag, string guidTag, string guid, params string[] fields) =>
            new XElement(tag, new XElement(guidTag, guid), fields.Select(f => new XElement(f, f + "值")),
                new XElement("DetailZheng", new XAttribute("mc", tag + "证明"), new XAttribute("yxq", "2030-12-31"), new XAttribute("Type", "Z1"),
                    new XElement("PicItem", new XAttribute("FileGuid", guid + "-pic"), new XAttribute("FileID", guid + "-file"))));

        /// <summary>
        /// 企业库服务对一个企业的回答（ZhengType，各部分各一项）
        /// </summary>
        public static XElement QykReply(string company)
        {
            var danWei = Item("DanWeiItem", "DanWeiGuid", "dw1★13", "UnitOrgNum", "WebAddress", "FaRen", "FaRenZhiCheng", "ChenLiTime", "BaoZhengJinBank", "BaoZhengJinAccount",
                "ZhuCeZiBen", "JinYingFanWei", "LicenceNum", "LocalLianXiRen", "LocalTel", "LocalFax", "AnQuanXuKeZhenNum", "AreaName", "MainZiZhiDengJi");
            // The company name is added after Item builds the element, so it holds the real name
            // instead of a placeholder ending in 值.
            danWei.Add(new XElement("DanWeiName", company));
            XElement Main(string type, XElement item) => new XElement("Main", new XAttribute("Type", type), item);
            var yj = Item("YJItem", "YJGuid", "yj1", "YJName", "JunGongDate", "KaiGongDate", "JianSheDanWei", "ZhongBiaoPrice", "ZhongBiaoPriceDW", "BiaoDuanSize", "BiaoDuanAddress", "PMName");
            // Links the performance item to the A1 person's GUID. The pages test expects that
            // person to own one performance entry.
            yj.Add(new XElement("PMGuid", "pm1"));
            // One Main per section, keyed by its Type code, each with exactly one item, so the
            // parsed company has single entries throughout.
            return new XElement("ZhengType",
                Main("A0", danWei),
                Main("A1", Item("PMItem", "PMGuid", "pm1", "PMName", "PMAge", "ZhiWu", "PMIDCardNo", "XueLi", "ZhiCheng")),
                Main("A3", Item("XMItem", "XMGLPMGuid", "pm1", "XMGLPMName", "ZhiWu", "ZhiCheng")),
                Main("A5", yj),
                Main("A6", Item("CWItem", "CWGuid", "cw1", "CWYear", "BeiZhu")),
                Main("A7", Item("HJItem", "HJGuid", "hj1", "HJPgGuid", "HJName", "shdate", "AwardProject")),
                Main("A8", Item("SSItem", "SSGuid", "ss1", "BeiZhu")),
                Main("A10", Item("ZhengItem", "ZhengGuid", "zs1", "ZhengShuName", "ZhengShuType")),
                Main("A12", Item("ZMItem", "ZMGuid", "zm1", "ZhengMingName")));
        }
    }
}

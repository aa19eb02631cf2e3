// 示例：投标工具（工作台）的最小替代。只做工作台的那部分：为招标文件与新的解决方案目录问货物模块
// 是否接受（AcceptAndVerifyZBFile），从模块的项目模板建解决方案（CreateModel），同步招标数据（SyncZBData），
// 打开工作台（InitWorkBench），列出模块注册的流程与工具。InitWorkBench 要构造 WPF 的页面，
// 本机（Mono）到此为止，打印它得到的错误。
using System;
using System.IO;
using DALMELIO.ElreTix.HuoWu7.TB;
using DALMELIO.Framework;

namespace DALMELIO.BidTool
{
    static class Program
    {
        static int Main(string[] args)
        {
            // Exactly two arguments are required. Any other count exits with code 2, and a tender
            // file the module rejects exits with 1.
            if (args.Length != 2)
            {
                Console.Error.WriteLine("用法：DALMELIO.BidTool.exe <招标文件.jszf> <新解决方案目录>");
                return 2;
            }
            ServiceManager.Region.专业标识 = "aldavo.房建市政.货物电梯（7.0平台）";
            var module = new Module();
            ServiceManager.RModule = module;
            if (!module.AcceptAndVerifyZBFile(args[0]))
            {
                Console.Error.WriteLine("货物模块不接受该招标文件");
                return 1;
            }

            // The work directory, the solution name and the creation version are set before the
            // directory is created and CreateModel runs. The name is the last segment of the full
            // path, so "out/bid1" gives "bid1".
            var sln = ServiceManager.SlnService.CurrentSln;
            sln.WorkDir = Path.GetFullPath(args[1]);
            sln.SlnName = Path.GetFileName(sln.WorkDir);
            sln.Project.CreateVers = module.Version;
            Directory.CreateDirectory(sln.WorkDir);
            module.CreateModel();
            module.SyncZBData(args[0]);
            sln.SaveData();
            // This summary reads DataModel<Model>.Current only after model creation, tender sync
            // and SaveData have run in that order.
            var model = DataModel<Model>.Current;
            Console.WriteLine($"项目：{model.项目信息.项目名称}（{model.项目信息.项目编号}） 标段：{model.投标信息.标段名称}");

            // Any exception from InitWorkBench is caught and printed, so the FlowPads and ToolPads
            // are still listed and the program still returns 0.
            try
            {
                module.InitWorkBench();
            }
            catch (Exception ex)
            {
                Console.WriteLine("InitWorkBench 停止（本机不运行 WPF）：" + ex.Message);
            }
            foreach (var flow in ServiceManager.WorkBenchService.FlowPads) Console.WriteLine("流程：" + flow.Name);
            foreach (var tool in ServiceManager.WorkBenchService.ToolPads) Console.WriteLine("工具：" + tool.Title);
            return 0;
        }
    }
}

/*
 * Covers the goods module's lifecycle through Module: accepting a tender by region and version,
 * creating a project from it and checking the resulting model, the signing conversion for several
 * tenders, a project with a bill, concurrent saves, and Chinese number wording. xUnit constructs
 * the class once per test, so each test gets its own temp directory as AppRoot and a new Module,
 * with the region taken from TenderFiles.Region. NewProject follows the workbench order: set
 * WorkDir, CreateModel, then SyncZBData with the tender path.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Xml.Linq;
using DALMELIO.ElreTix.HuoWu7.TB;
using DALMELIO.Framework;
using Xunit;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 货物模块的生命周期：接受招标文件、新建项目、打开工作台的版本检查、工具依赖的逻辑
    /// </summary>
    public class ModuleTests
    {
        private readonly string dir = TestFiles.TempDir();
        private readonly Module module = new Module();

        private static Model M => DataModel<Model>.Current;

        public ModuleTests()
        {
            ServiceManager.AppRoot = dir;
            ServiceManager.Region.专业标识 = TenderFiles.Region;
        }

        /// <summary>
        /// 工作台新建解决方案：目录、项目模板、同步招标数据
        /// </summary>
        private string NewProject(string tender)
        {
            // CreateModel runs after WorkDir is set and before SyncZBData fills the model from the
            // tender. Model.xml and the tender extracts are later expected in this folder.
            var work = Path.Combine(dir, "方案");
            Directory.CreateDirectory(work);
            ServiceManager.SlnService.CurrentSln.WorkDir = work;
            module.CreateModel();
            module.SyncZBData(tender);
            return work;
        }

        [Fact]
        public void Only_a_tender_of_this_region_and_a_new_enough_version_is_accepted()
        {
            // A tender is accepted only when its region matches and its version is new enough.
            // 7.8.2015.4970 is refused here, as it is by HWCanOpenProject.
            Assert.True(module.AcceptAndVerifyZBFile(TenderFiles.Tender(dir)));
            Assert.False(module.AcceptAndVerifyZBFile(TenderFiles.Tender(dir, region: "aldavo.房建市政.施工")));
            Assert.False(module.AcceptAndVerifyZBFile(TenderFiles.Tender(dir, version: "7.8.2015.4970")));
        }

        [Fact]
        public void New_project_takes_the_tender_data()
        {
            // consortium: true makes the tender accept consortium bids, which shows up as
            // 是否接受联合体投标 being 接受.
            var work = NewProject(TenderFiles.Tender(dir, consortium: true));
            Assert.Equal("电梯采购", M.项目信息.项目名称);
            Assert.Equal("XM-001", M.项目信息.项目编号);
            Assert.Equal("一标段", M.投标信息.标段名称);
            Assert.Equal("某医院", M.项目信息.招标人名称);
            Assert.Equal("接受", M.项目信息.是否接受联合体投标);
            Assert.Equal("免交", M.项目信息扩展.保证金缴纳方式);
            Assert.False(M.项目信息扩展.是否需要投标保证金);
            Assert.Equal("综合评估法", M.项目信息.评标办法);
            Assert.Equal(SoftLock.Current.PublicKey, M.项目信息扩展.招标人加密公钥);
            Assert.Equal(new[] { "投标单位名称", "项目负责人", "质量标准", "投标总报价" }, M.开标一览表.Select(p => p.类型));
            Assert.Equal("合格", M.开标一览表.Single(p => p.列名称 == "质量标准").列内容);
            Assert.Equal("投标总报价", M.投标多报价列表.Single().报价名称);
            // Only documents the tender asks for become visible, and within 二、企业基本信息 only its
            // first child.
            Assert.Equal(new[] { "一、封面", "二、企业基本信息" }, M.资格审查文件.Where(n => n.IsVisible).Select(n => n.BookMark));
            Assert.Equal(new[] { "(一)、投标人基本情况表" }, M.资格审查文件[1].ChildNodes.Where(n => n.IsVisible).Select(n => n.BookMark));
            Assert.Equal(new[] { "十一、投标函" }, M.商务文件.Where(n => n.IsVisible).Select(n => n.BookMark));
            Assert.Equal(new[] { "施工方案组织", "售后服务" }, M.技术文件.Select(n => n.BookMark));
            Assert.True(M.技术文件.All(n => n.MustImportUserFile && n.File == "技术标空白文件.pdf"));
            // The second technical node keeps its scoring-point link in the short 8.1.2 form.
            Assert.Equal("8.1.2", M.技术文件[1].评标点查看地址);
            Assert.True(File.Exists(Path.Combine(work, "招标书", "GEFile", "PBZB.xml")));
            // Polls Model.xml up to 50 times, 100 ms apart (about 5 s), since the project name may
            // not be saved yet when SyncZBData returns.
            for (var i = 0; i < 50 && !File.ReadAllText(Path.Combine(work, "Model.xml")).Contains("电梯采购"); i++) Thread.Sleep(100);
            Assert.Contains("电梯采购", File.ReadAllText(Path.Combine(work, "Model.xml")));
        }

        [Fact]
        public void Sample_tender_project_converts_for_signing()
        {
            NewProject(TenderFiles.Tender(dir));
            // The default tender yields its three visible documents followed by the two technical
            // nodes.
            Assert.Equal(new[] { "一、封面", "二、企业基本信息", "十一、投标函", "施工方案组织", "售后服务" }, ConvertFilesHelper.RunConvert().Select(m => m.Header));
        }

        [Fact]
        public void Documents_of_the_longer_lists_that_the_tender_asks_for_are_converted()
        {
            NewProject(TenderFiles.Tender(dir, documents: new[] { "二、企业基本信息", "(四)、具备注册建造师资格项目负责人", "七、国家实行强制性认证的证书、生产许可证",
                "十一、投标保证金缴纳证明材料", "二十四、其他材料", "二十一、其他材料（技术文件）" }));
            // Trace: (四)、具备注册建造师资格项目负责人 is a child of 二、企业基本信息, so it becomes visible but gets no
            // menu of its own. The other requested documents follow in tree order, then the
            // technical nodes.
            Assert.Equal(new[] { "二、企业基本信息", "七、国家实行强制性认证的证书、生产许可证", "十一、投标保证金缴纳证明材料", "二十四、其他材料", "二十一、其他材料（技术文件）", "施工方案组织", "售后服务" },
                ConvertFilesHelper.RunConvert().Select(m => m.Header));
            Assert.True(M.资格审查文件[1].ChildNodes.Single(n => n.BookMark == "(四)、具备注册建造师资格项目负责人").IsVisible);
            Assert.IsType<一资格审查资料_七投标保证金缴纳证明材料PageModel>(M.资格审查文件.Single(n => n.BookMark == "十一、投标保证金缴纳证明材料").PageModel);
        }

        [Fact]
        public void New_project_with_a_bill_gets_the_fixed_opening_table_and_the_tender_bill_database()
        {
            // A minimal bill with one section, one single project, one unit project and one item
            // coded 010, enough for the bill database to hold one row.
            var bill = new XElement("工程量清单", new XElement("标段结构", new XAttribute("名称", "一标段")),
                new XElement("单项工程", new XAttribute("单项工程ID", "s1"), new XAttribute("名称", "主楼"),
                    new XElement("单位工程", new XAttribute("单位工程ID", "u1"), new XAttribute("名称", "电梯"),
                        new XElement("清单项", new XAttribute("清单项ID", "q1"), new XAttribute("类型", "分部分项"), new XAttribute("项目编码", "010"), new XAttribute("项目名称", "电梯"), new XAttribute("工程量", "2")))));
            var work = NewProject(TenderFiles.Tender(dir, bill: true, billXml: bill.ToString()));
            Assert.True(M.项目信息.是否有清单);
            // With a bill, the opening table takes these four columns in this order, unlike the
            // list produced by the tender without a bill.
            Assert.Equal(new[] { "投标总价（元）", "质量标准", "工期（日历天）", "项目负责人" }, M.开标一览表.Select(p => p.列名称));
            // The tender bill is imported into 投标清单/招标清单.db, and InitDataBySql can query its 清单项
            // table directly.
            Assert.Equal("010", new XmlImportService().InitDataBySql(Path.Combine(work, "投标清单", "招标清单.db"), "select 项目编码 from 清单项").Rows[0][0]);
        }

        [Fact]
        public async Task Saves_running_together_leave_a_whole_model_file()
        {
            var model = Path.Combine(NewProject(TenderFiles.Tender(dir)), "Model.xml");
            // Three tasks save 20 times each while the main thread keeps parsing Model.xml.
            // XDocument.Load throws on a half-written file, so any torn write fails the test.
            var saves = Enumerable.Range(0, 3).Select(_ => Task.Run(() =>
            {
                for (var i = 0; i < 20; i++) ServiceManager.SlnService.SaveSln();
            })).ToArray();
            while (!saves.All(t => t.IsCompleted)) XDocument.Load(model);
            await Task.WhenAll(saves);
            Assert.Contains("电梯采购", File.ReadAllText(model));
        }

        [Fact]
        public void Clarification_numbers_are_written_in_chinese()
        {
            // Trace: 10 becomes 十 rather than 一十, 12 becomes 十二, and 105 uses 零 for the empty tens
            // place, giving 一百零五.
            Assert.Equal(new[] { "一", "十", "十二", "二十", "一百零五" }, new[] { 1, 10, 12, 20, 105 }.Select(UpdateDYPageModel.NumberToChinese));
        }
    }
}

/*
 * Drives the goods module's page models against the current Model. It covers basic bidder
 * information with its consortium list and error counts, the bid-opening table that mirrors
 * bidder, leader and price fields, price validation, the cover page, parsing of a company-library
 * reply, and the WPF resources the module loads. Most tests first call GoodsModuleHost.NewSolution
 * so they start from a fresh model. Page properties write straight into the model, and
 * SumErrorCount recomputes its count on every call.
 */
using System.Linq;
using System.Xml;
using DALMELIO.BidderPkg;
using DALMELIO.CompanyPkg;
using DALMELIO.ElreTix.HuoWu7.TB;
using DALMELIO.Framework;
using Xunit;

namespace DALMELIO.Tests
{
    public class GoodsModulePagesTests
    {
        private static Model M => DataModel<Model>.Current;

        [Fact]
        public void Basic_information_writes_through_and_edits_the_consortium()
        {
            GoodsModuleHost.NewSolution();
            var page = new BaseInfoPageModel();
            page.投标单位名称 = "甲公司";
            Assert.Equal("甲公司", M.投标信息.投标单位名称);

            // Each AddCommand appends a consortium row, numbered from 1 in order.
            page.AddCommand.Execute(null);
            page.AddCommand.Execute(null);
            Assert.Equal(new[] { "1", "2" }, page.联合体列表.Select(p => p.序号));

            // RowDelete false makes a row undeletable: DelCommand reports it cannot execute, and
            // executing it anyway removes nothing.
            page.联合体列表[0].RowDelete = false;
            page.SelectItem = page.联合体列表[0];
            Assert.False(page.DelCommand.CanExecute(null));
            page.DelCommand.Execute(null);
            Assert.Equal(2, page.联合体列表.Count);

            page.SelectItem = page.联合体列表[1];
            // QuestionAnswer sets the reply to the delete confirmation. False keeps the row; true
            // removes it and clears the selection.
            GMessageHelper.QuestionAnswer = false;
            page.DelCommand.Execute(null);
            Assert.Equal(2, page.联合体列表.Count);
            GMessageHelper.QuestionAnswer = true;
            page.DelCommand.Execute(null);
            Assert.Single(page.联合体列表);
            Assert.Null(page.SelectItem);

            page.投标单位名称 = "";
            // With no parameter, ReadBidderCommand fills the bidder name and lock serial from
            // SoftLock.Current. Given a consortium row, it fills that row's unit name instead.
            page.ReadBidderCommand.Execute(null);
            Assert.Equal(SoftLock.Current.企业名称, M.投标信息.投标单位名称);
            Assert.Equal(SoftLock.Current.签名证书序列号, M.投标信息.投标单位锁序列号);
            page.ReadBidderCommand.Execute(page.联合体列表[0]);
            Assert.Equal(SoftLock.Current.企业名称, page.联合体列表[0].单位名称);
        }

        [Fact]
        public void Basic_information_error_count_and_automatic_consortium_name()
        {
            GoodsModuleHost.NewSolution();
            // Without a deposit requirement, the empty bidder name is the only error, and setting
            // the name clears it.
            M.项目信息扩展.是否需要投标保证金 = false;
            var page = new BaseInfoPageModel();
            Assert.Equal(1, page.SumErrorCount());
            page.投标单位名称 = "甲公司";
            Assert.Equal(0, page.SumErrorCount());

            page.是否联合体投标 = "是";
            page.联合体列表.Add(new ConsortiumBid { 角色 = "牵头人", 单位名称 = "甲公司" });
            page.联合体列表.Add(new ConsortiumBid { 角色 = "成员", 单位名称 = "甲公司" });
            page.联合体列表.Add(new ConsortiumBid { 角色 = "成员", 单位名称 = "" });
            page.IsBinded = true;
            // 空名称 1，联合体名称已自动生成，重名 1
            Assert.Equal(2, page.SumErrorCount());
            // Trace: the rows 牵头人 甲公司, 成员 甲公司 and a nameless 成员 give role：name pairs joined by ；,
            // in row order, with the blank member left out.
            Assert.Equal("牵头人：甲公司；成员：甲公司", page.联合体名称);
            Assert.Equal("单位名称不能重复，请修改", page.ErrorMsg);

            // A manual edit sets 是否手动修改过联合体名称, after which SumErrorCount no longer regenerates the
            // name.
            page.联合体名称 = "甲乙联合体";
            Assert.True(M.投标信息.是否手动修改过联合体名称);
            page.SumErrorCount();
            Assert.Equal("甲乙联合体", page.联合体名称);

            // With a deposit required, no consortium and bank guarantee as the method, the count
            // rises to 10. Adding or dropping a required guarantee field changes this number.
            M.项目信息扩展.是否需要投标保证金 = true;
            page.是否联合体投标 = "否";
            page.保证金缴纳方式 = "银行保函";
            Assert.Equal(10, page.SumErrorCount());
        }

        [Fact]
        public void Bid_opening_table_follows_the_bidder_leader_and_prices()
        {
            GoodsModuleHost.NewSolution();
            // Rows are matched by 类型 to the model value they copy: bidder name, leader name, and
            // the price item named 投标总报价.
            M.开标一览表.Add(new BidOpening { 类型 = "投标单位名称", 列名称 = "投标人" });
            M.开标一览表.Add(new BidOpening { 类型 = "项目负责人", 列名称 = "项目负责人" });
            M.开标一览表.Add(new BidOpening { 类型 = "投标总报价", 列名称 = "投标总价（元）" });
            M.投标多报价列表.Add(new G7投标报价项 { 报价名称 = "投标总报价" });
            var page = new BidOpeningPageModel();

            // 模型还没有负责人姓名：用户在项目负责人行填写的内容不被其他改动冲掉
            M.开标一览表[1].列内容 = "李四";
            M.投标信息.投标单位名称 = "甲公司";
            Assert.Equal("李四", M.开标一览表[1].列内容);
            M.投标信息.负责人姓名 = "张三";
            M.投标多报价列表[0].列内容 = "1000.00";
            // Once the leader name is set it replaces the typed text. The price row takes the
            // price item's 列内容 as it is, here 1000.00.
            Assert.Equal(new[] { "甲公司", "张三", "1000.00" }, M.开标一览表.Select(p => p.列内容));
            Assert.Equal(0, page.SumErrorCount());

            // When the project accepts consortia and the bidder uses one, the bidder column shows
            // the consortium name instead of the company name.
            M.项目信息.是否接受联合体投标 = "是";
            M.投标信息.是否联合体投标 = "是";
            M.投标信息.联合体名称 = "甲乙联合体";
            Assert.Equal("甲乙联合体", M.开标一览表[0].列内容);
            M.投标信息.负责人姓名 = "";
            // Clearing the leader name leaves one error on the table.
            Assert.Equal(1, page.SumErrorCount());
        }

        [Fact]
        public void Price_items_are_required_two_decimal_amounts()
        {
            GoodsModuleHost.NewSolution();
            M.投标多报价列表.Add(new G7投标报价项 { 报价名称 = "投标总报价", 列内容 = "100.5" });
            M.投标多报价列表.Add(new G7投标报价项 { 报价名称 = "暂列金额" });
            var page = new CPM_投标多报价编辑();
            // Trace: 100.5 passes as an amount, so the single error is the empty second item.
            // 1.234 has three decimals and still counts as one error, and 20 clears it.
            Assert.Equal(1, page.SumErrorCount());
            M.投标多报价列表[1].列内容 = "1.234";
            Assert.Equal(1, page.SumErrorCount());
            M.投标多报价列表[1].列内容 = "20";
            Assert.Equal(0, page.SumErrorCount());
        }

        [Fact]
        public void Cover_page_shows_the_bill_and_writes_back_the_description()
        {
            GoodsModuleHost.NewSolution();
            M.清单信息.清单投标人 = "甲公司";
            // The cover page reads the bidder from 清单信息 and writes its description straight back
            // to the same model section.
            var page = new 封面PageModel();
            Assert.Equal("甲公司", page.投标人名称);
            page.投标总说明内容 = "说明";
            Assert.Equal("说明", M.清单信息.投标总说明内容);
        }

        [Fact]
        public void Company_library_reply_becomes_a_company_and_a_resync_keeps_choices()
        {
            // The company-library service runs for the whole test. Disposal at the end of the
            // scope restores the ini and ends the process.
            using var qyk = GoodsModuleHost.StartQykService();
            var reply = new XmlDocument();
            reply.LoadXml(GoodsModuleHost.QykReply("甲公司").ToString());
            var company = QYKUtilHelper.InitQYKQYInfo(reply.SelectSingleNode("ZhengType"));
            Assert.Equal("甲公司", company.企业名称);
            Assert.Equal("UnitOrgNum值", company.统一社会信用代码);
            Assert.Single(company.企业资质);
            Assert.Equal("PMName值", company.项目负责人.Single().姓名);
            Assert.Single(company.项目负责人[0].业绩情况);
            Assert.Single(company.企业业绩);
            Assert.Single(company.财务状况);
            Assert.Single(company.诉讼仲裁);
            Assert.Single(company.质量_环境_安全健康管管理体系);
            Assert.Single(company.其他投标证明材料);
            // Proof URLs point at the local image address with SoftName and DanWeiGuid. They also
            // carry a StampTime equal to the service's system date.
            Assert.StartsWith("http://127.0.0.1:8412/showImMirror?SoftName=BRALETOR&DanWeiGuid=dw1", company.企业资质[0].获取地址);
            Assert.Contains("&StampTime=" + QYKWebServiceHelper.GetSysDate(), company.企业资质[0].获取地址);

            // The second parse builds fresh items from the same reply, so both share the reply's
            // GUIDs. MergeQYKItem carries the selection from the older company over to the new
            // one.
            company.企业资质[0].是否选中 = true;
            var again = QYKUtilHelper.InitQYKQYInfo(reply.SelectSingleNode("ZhengType"));
            var merged = QYKUtilHelper.MergeQYKItem(company, again);
            Assert.True(merged.企业资质[0].是否选中);

            // The HuoWu parser reads the same reply format into a company with the same name and
            // the same image address prefix.
            var old = DALMELIO.ElreTix.HuoWu.TB.QYKUtilHelper.InitQYKQYInfo(reply.SelectSingleNode("ZhengType"));
            Assert.Equal("甲公司", old.企业名称);
            Assert.StartsWith("http://127.0.0.1:8412/showImMirror?", old.企业资质[0].获取地址);
        }

        /// <summary>
        /// Loads the built assembly from RegionServiceHost.Out and lists the keys of its
        /// &lt;name&gt;.g.resources stream. WPF stores compiled XAML there as lower-case .baml
        /// paths, next to resource files such as images.
        /// </summary>
        private static string[] WpfResources(string assembly)
        {
            var dll = System.Reflection.Assembly.LoadFrom(System.IO.Path.Combine(RegionServiceHost.Out, assembly + ".dll"));
            using (var reader = new System.Resources.ResourceReader(dll.GetManifestResourceStream(assembly + ".g.resources")))
                return reader.Cast<System.Collections.DictionaryEntry>().Select(e => (string)e.Key).ToArray();
        }

        [Fact]
        public void Window_and_image_that_the_module_opens_are_built_as_wpf_resources()
        {
            // CreateWindow(new SelectQYKPageModel(...)) 找窗口 SelectQYK；空清单页面的图片 /DALMELIO.ComnPkg;component/Imgs/emptycos.png
            Assert.Contains("src/selectqyk.baml", WpfResources("DALMELIO.CompanyPkg"));
            Assert.Contains("imgs/emptycos.png", WpfResources("DALMELIO.ComnPkg"));
        }
    }
}

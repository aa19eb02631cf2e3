/*
 * Runs the bill-of-quantities path end to end in a fresh solution folder. A tender XML becomes
 * 招标清单.db beside the bill, and a bid XML is imported into a copy of 工程量清单.db through the
 * 工程量清单Config.xml mapping. BQCheckHelper then compares the two databases and writes an HTML report
 * when the check fails. Helpers build the 工程量清单 > 单项工程 > 单位工程 > 清单项 tree, so each test states only
 * codes, quantities, prices and totals.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using DALMELIO.ElreTix.HuoWu7.TB;
using DALMELIO.Framework;
using Xunit;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 工程量清单：XSD 检查、入库、与招标清单的规则检查、报表
    /// </summary>
    public class BillTests
    {
        /// <summary>
        /// xUnit builds a new instance for every test, so each test gets its own folder from
        /// NewSolution and shares no files.
        /// </summary>
        private readonly string dir = GoodsModuleHost.NewSolution();

        private string Bill => Path.Combine(dir, "投标清单");

        /// <summary>
        /// LINQ to XML skips null content. With price and total null, a tender item has only code
        /// and quantity. A bid item also gets 综合单价, 合价 and a 单价组成 child with 人工费 10.
        /// </summary>
        private static XElement Item(string code, string quantity, string price = null, string total = null) =>
            new XElement("清单项", new XAttribute("清单项ID", "q" + code), new XAttribute("类型", "分部分项"), new XAttribute("项目编码", code),
                new XAttribute("项目名称", "电梯" + code), new XAttribute("单位", "台"), new XAttribute("工程量", quantity),
                price == null ? null : new XAttribute("综合单价", price), total == null ? null : new XAttribute("合价", total),
                price == null ? null : new XElement("单价组成", new XAttribute("名称", "人工费"), new XAttribute("金额", "10")));

        /// <summary>
        /// All items go into the one 单位工程 u1 under 单项工程 s1. A null bidder leaves out the 投标信息
        /// element, as the tender files do.
        /// </summary>
        private string Write(string name, XElement bidder, params XElement[] items)
        {
            var path = Path.Combine(dir, name);
            new XElement("工程量清单", bidder, new XElement("标段结构", new XAttribute("名称", "一标段")),
                new XElement("单项工程", new XAttribute("单项工程ID", "s1"), new XAttribute("名称", "主楼"),
                    new XElement("单位工程", new XAttribute("单位工程ID", "u1"), new XAttribute("名称", "电梯安装"), items))).Save(path);
            return path;
        }

        private static XElement Bidder(string total) => new XElement("投标信息", new XAttribute("投标人", "甲公司"), new XAttribute("编制日期", "2026-12-01"), new XAttribute("投标总价", total));

        /// <summary>
        /// Each import overwrites bid.db with a fresh copy of the template, so a second import does
        /// not add to the first one's rows.
        /// </summary>
        private string ImportBid(string bidXml)
        {
            var db = Path.Combine(Bill, "bid.db");
            File.Copy(Path.Combine(Bill, "工程量清单.db"), db, true);
            new XmlImportService().Import(bidXml, Path.Combine(Bill, "工程量清单Config.xml"), db);
            return db;
        }

        private static string Report(string path) => System.Net.WebUtility.HtmlDecode(File.ReadAllText(path));

        [Fact]
        public void Tender_bill_becomes_the_tender_database_beside_the_bill()
        {
            // The 清单项 elements carry no 单位工程ID, so the expected 010/u1 and 020/u1 come from the
            // enclosing 单位工程.
            Assert.True(BQCheckHelper.ConvertTenderXmlToDB(Write("标准建设项目.xml", null, Item("010", "2"), Item("020", "1"))));
            var rows = new XmlImportService().InitDataBySql(Path.Combine(Bill, "招标清单.db"), "select 项目编码, 单位工程ID from 清单项 order by 项目编码");
            Assert.Equal(new[] { "010/u1", "020/u1" }, rows.Rows.Cast<System.Data.DataRow>().Select(r => r[0] + "/" + r[1]));

            var bad = Path.Combine(dir, "bad.xml");
            File.WriteAllText(bad, "<工程量清单><清单项/></工程量清单>");
            Assert.False(BQCheckHelper.ConvertTenderXmlToDB(bad));
        }

        [Fact]
        public void Bid_bill_that_keeps_the_tender_items_and_sums_passes_the_rule_check()
        {
            BQCheckHelper.ConvertTenderXmlToDB(Write("标准建设项目.xml", null, Item("010", "2"), Item("020", "1")));
            // Quantities match the tender at 2 and 1, and 2×100=200 plus 1×50.5=50.50 gives
            // exactly the 250.50 total.
            var db = ImportBid(Write("a.13jt", Bidder("250.50"), Item("010", "2", "100", "200"), Item("020", "1", "50.5", "50.50")));
            var result = Path.Combine(dir, "检查结果.html");
            Assert.True(new BQCheckHelper(Path.Combine(Bill, "招标清单.db"), db, Path.Combine(Bill, "错误模版.html"), result).ImportTBDataCheck());
            Assert.False(File.Exists(result));
        }

        [Fact]
        public void Bid_bill_with_changed_missing_extra_or_wrong_items_fails_with_a_report()
        {
            BQCheckHelper.ConvertTenderXmlToDB(Write("标准建设项目.xml", null, Item("010", "2"), Item("020", "1")));
            // 010 has quantity 3 instead of 2, 020 is missing, 030 is not in the tender, and 999
            // differs from 300+11=311.
            var db = ImportBid(Write("a.13jt", Bidder("999"), Item("010", "3", "100", "300"), Item("030", "1", "10", "11")));
            var result = Path.Combine(dir, "检查结果.html");
            var helper = new BQCheckHelper(Path.Combine(Bill, "招标清单.db"), db, Path.Combine(Bill, "错误模版.html"), result);
            Assert.False(helper.ImportTBDataCheck());
            // The rows must appear as one run in this order: missing items, changed quantities,
            // extra items, then the total row with an empty code cell.
            Assert.Contains("<tr><td>020</td><td>投标清单缺少该清单项</td></tr><tr><td>010</td><td>工程量与招标清单不一致</td></tr>"
                + "<tr><td>030</td><td>招标清单中没有该清单项</td></tr><tr><td></td><td>投标总价不等于各清单项合价之和</td></tr>", Report(result));

            // 020's 合价 49.5 differs from 50.5×1. The total 250 matches neither sum, but the test
            // looks only for the 合价 row, in the reused report path.
            db = ImportBid(Write("b.13jt", Bidder("250"), Item("010", "2", "100", "200"), Item("020", "1", "50.5", "49.5")));
            helper = new BQCheckHelper(Path.Combine(Bill, "招标清单.db"), db, Path.Combine(Bill, "错误模版.html"), result);
            Assert.False(helper.ImportTBDataCheck());
            Assert.Contains("<tr><td>020</td><td>合价不等于综合单价×工程量</td></tr>", Report(result));
        }
    }
}

/*
 * Tests the goods-elevator document tree end to end: page-model error counts, conversion of
 * visible nodes into PDFs for signing, and compiling the bid data into a TB.xml that must satisfy
 * its interface schema. xUnit builds a new instance per test, so the constructor runs before every
 * fact. It creates a new solution, exposes three documents in the qualification and business
 * trees, adds a technical node that needs a user file, and fills the project and bidder names that
 * later appear in the output. All state is reached through the static DataModel<Model>.Current.
 */
using System.IO;
using System.Linq;
using System.Xml;
using DALMELIO.BidderPkg;
using DALMELIO.ComnPkg;
using DALMELIO.CompanyPkg;
using DALMELIO.ElreTix.Common;
using DALMELIO.ElreTix.HuoWu7.TB;
using DALMELIO.Framework;
using PdfSharp.Pdf.IO;
using Xunit;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 文档树、签章转换与投标文件生成（货物电梯地区）
    /// </summary>
    public class DocumentTests
    {
        private readonly string dir;

        /// <summary>
        /// Read on each access, so it always returns the model of the solution the constructor just
        /// created.
        /// </summary>
        private static Model M => DataModel<Model>.Current;

        public DocumentTests()
        {
            dir = GoodsModuleHost.NewSolution();
            G7QYK.Init();
            ServiceManager.Region.专业标识 = "aldavo.房建市政.货物电梯（7.0平台）";
            // 招标文件要求的文件
            foreach (var name in new[] { "一、封面", "二、企业基本信息", "十一、投标函" })
            {
                // SetTemplateNodeVisible stops at the top level when the name is found there, so
                // these calls expose only top-level documents.
                ElreTixCommon.SetTemplateNodeVisible(M.资格审查文件, name, true);
                ElreTixCommon.SetTemplateNodeVisible(M.商务文件, name, true);
            }
            // Makes every child of the enterprise information section visible. These children are
            // what the converted PDF of that section merges.
            ElreTixCommon.SetTemplateNodesVisible(M.资格审查文件.Single(n => n.BookMark == "二、企业基本信息").ChildNodes, true);
            // MustImportUserFile makes this node an error until UserFile names an existing file.
            // File names the blank PDF that sits in the solution directory and that Pdf copies.
            M.技术文件.Add(new TemplateNode { BookMark = "技术方案", File = "技术标空白文件.pdf", MustImportUserFile = true, CanImporteFile = true, UserFileExt = "*.doc;*.docx;*.pdf", IsVisible = true });
            M.项目信息.项目名称 = "电梯采购";
            M.投标信息.投标单位名称 = SoftLock.Current.企业名称;
            M.投标信息.标段名称 = "一标段";
        }

        /// <summary>
        /// Copies the blank technical PDF to a path relative to the solution, overwriting any
        /// existing file, so any node can be given a real PDF. File.Copy requires the target folder
        /// to exist already.
        /// </summary>
        private string Pdf(string name)
        {
            var path = Path.Combine(dir, name);
            File.Copy(Path.Combine(dir, "技术标空白文件.pdf"), path, true);
            return path;
        }

        [Fact]
        public void Document_trees_count_missing_user_files_and_bind_html_pages()
        {
            var tech = new 技术标PageModel();
            // One error for the technical node still missing its user file. Setting UserFile to a
            // copied PDF clears it.
            Assert.Equal(1, tech.SumErrorCount());
            Pdf("方案.pdf");
            M.技术文件[0].UserFile = "方案.pdf";
            Assert.Equal(0, tech.SumErrorCount());

            var info = M.资格审查文件.Single(n => n.BookMark == "二、企业基本信息");
            Assert.IsType<一资格审查资料_一投标人基本情况表PageModel>(info.ChildNodes[0].PageModel);
            Assert.IsType<一封面PageModel>(M.资格审查文件[0].PageModel);
            // 其他人员页面：没有项目管理人员时有错，但树按书签统计
            Assert.Equal(1, info.ChildNodes.Single(n => n.BookMark == "(五)、其他人员").PageModel.SumErrorCount());
            Assert.Equal(0, new 资格审查文件PageModel().SumErrorCount());
        }

        [Fact]
        public void Signing_conversion_turns_each_visible_node_into_its_pdf()
        {
            // With a bill present, conversion also produces the bill PDF and adds a last menu
            // entry for it.
            M.项目信息.是否有清单 = true;
            Pdf(Path.Combine("投标清单", "工程量清单.pdf"));
            var menus = ConvertFilesHelper.RunConvert();

            Assert.Equal(new[] { "一、封面", "二、企业基本信息", "十一、投标函", "技术方案", "工程量清单" }, menus.Select(m => m.Header));
            Assert.True(M.是否已转换);
            // Only the first four menus are checked against 示范文本/<header>.pdf, because the bill's
            // PDFs live under 投标清单.
            foreach (var m in menus.Take(4))
                Assert.Equal(Path.Combine(dir, "示范文本", m.Header + ".pdf"), ((SignaturePageModel)m.PageModel).File);
            // 标题节点合并其可见的子文档，每个一个书签
            using (var merged = PdfReader.Open(Path.Combine(dir, "示范文本", "二、企业基本信息.pdf"), PdfDocumentOpenMode.Modify))
                Assert.Equal(10, merged.Outlines.Count);
            Assert.True(File.Exists(Path.Combine(dir, "投标清单", "签章投标清单.pdf")));
            // 另一重载读同一个清单文件
            Assert.Equal(Path.Combine(dir, "投标清单", "签章投标清单.pdf"), GSignatureConverter.BQItemToPDF(false, "", "一标段", BQSort.投标清单, false, false, false, ""));
            Assert.True(File.Exists(Path.Combine(dir, "投标清单", "封面.pdf")));
        }

        [Fact]
        public void Generated_bid_data_compiles_into_a_tb_xml_that_meets_its_schema()
        {
            // 签章后的文件（生成时从 示范文本 拷入 BiaoShu）
            var biaoShu = Path.Combine(dir, "标书", "投标文件", "BiaoShu");
            Directory.CreateDirectory(biaoShu);
            Directory.CreateDirectory(Path.Combine(dir, "示范文本"));
            foreach (var f in new[] { "一、封面", "二、企业基本信息", "十一、投标函", "技术方案", "二十一、其他材料（技术文件）" })
                File.Copy(Pdf(Path.Combine("示范文本", f + ".pdf")), Path.Combine(biaoShu, f + ".pdf"));
            // One opening-table row. Its four values reappear, in this order, as the attributes of
            // KBInfoMx in the compiled XML.
            M.开标一览表.Add(new BidOpening { 序号 = "1", 列名称 = "质量标准", 类型 = "质量标准", 列内容 = "合格" });
            // 选中的财务状况尚无附件
            G7QYK.企业.Add(new QYK企业 { 企业名称 = "甲公司", 财务状况 = { new QYK企业财务状况 { 是否选中 = new g7bool(true) } } });

            var data = new DataInterfaceModel();
            // The machine code must consist of four parts joined by three @ signs.
            Assert.Equal(3, data.机器码.Split('@').Length - 1);
            var files = data.投标文件列表;
            Assert.Contains(files, f => f.投标文件名 == "一、封面" && f.文件HASH != "" && f.文件签名信息 != "");
            // 其他技术材料编在技术文件（4）之下
            Assert.Equal(new[] { "4.2", "4.2.1" }, files.Where(f => f.投标文件名 == "二十一、其他材料（技术文件）").Select(f => f.文件目录结构));
            var tbXml = Path.Combine(dir, "标书", "投标文件", "TB.xml");
            // RunCompile fills the TB.xml template from the data model. Validate then checks the
            // result against the interface schema, so any invalid output stops the test here.
            GIssuance.Xml.RunCompile(Path.Combine(dir, "标书生成", "模板", "TB.xml"), tbXml, data, null);
            GIssuance.Xsd.Validate(tbXml, Path.Combine(dir, "标书生成", "标准-投标文件接口.xsd"));
            var tb = new XmlDocument();
            tb.Load(tbXml);
            Assert.Equal("电梯采购", tb.SelectSingleNode("XiangMuInfo/TBInfo/@XiangMuName").Value);
            Assert.Equal("1/质量标准/质量标准/合格", string.Join("/", tb.SelectSingleNode("XiangMuInfo/KaiBiao/KBInfoMx").Attributes.Cast<XmlAttribute>().Select(a => a.Value)));

            // 联合体投标尚未选定牵头人
            M.投标信息.是否联合体投标 = "是";
            // With consortium bidding on and no leader chosen, the bidder name is null rather than
            // the single company's name.
            Assert.Null(data.投标单位名称);
        }
    }
}

/*
 * Checks that the region viewer module opens each package type and lists its PDFs, or fails with
 * the expected message. Open runs AcceptAndOpen and turns each navigation entry into Header=file
 * text, reading the file its SignaturePageModel points to; Message returns the text of the
 * exception OpenFile throws. Every test gets its own temp folder, set as ServiceManager.AppRoot
 * before any module is created.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DALMELIO.ElreTix.FangJianShiZheng.Viewer;
using DALMELIO.Framework;
using Xunit;

namespace DALMELIO.Tests
{
    public class ViewerTests
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets a fresh folder and the static
        /// AppRoot is reset to it.
        /// </summary>
        private readonly string dir = TestFiles.TempDir();

        public ViewerTests()
        {
            ServiceManager.AppRoot = dir;
        }

        /// <summary>
        /// The casts assume a navigation-tree page whose entries are all signature pages; anything
        /// else throws InvalidCastException.
        /// </summary>
        private static List<string> Open(string file) =>
            ((NavTreeMainPageModel)new GViewerRegionModule().AcceptAndOpen(file)).NavTree.Select(m => m.Header + "=" + File.ReadAllText(((SignaturePageModel)m.PageModel).File)).ToList();

        private static string Message(string file) => Assert.ThrowsAny<Exception>(() => new GViewerRegionModule().OpenFile(file)).Message;

        [Fact]
        public void Tender_and_clarification_files_list_the_pdfs_of_their_pbzb()
        {
            var zip = TestFiles.Zip(new Dictionary<string, string>
            {
                ["PBZB.xml"] = TestFiles.Pbzb("x", "招标公告", "投标须知", "缺失的文件"),
                ["招标公告.pdf"] = "公告",
                ["投标须知.pdf"] = "须知"
            });
            var expected = new[] { "招标公告=公告", "投标须知=须知" };
            Assert.Equal(expected, Open(TestFiles.SignedPackage(dir, "a.jszf", "ZBFile", zip)));
            // The same zip under the DYFile root with a .jscf name must list identically.
            Assert.Equal(expected, Open(TestFiles.SignedPackage(dir, "a.jscf", "DYFile", zip)));
        }

        [Fact]
        public void Damaged_packages_give_the_codes_messages()
        {
            var noPbzb = TestFiles.Zip(new Dictionary<string, string> { ["a.pdf"] = "x" });
            Assert.Equal("验证不通过[缺失 PBZB.xml]", Message(TestFiles.SignedPackage(dir, "a.jszf", "ZBFile", noPbzb)));
            // The content is valid Base64 but not a zip, so unpacking fails.
            Assert.Equal("文件损坏，未能解包", Message(TestFiles.SignedPackage(dir, "b.jscf", "DYFile", Encoding.UTF8.GetBytes("坏"))));
            File.WriteAllText(Path.Combine(dir, "c.jsbf"), "<BDFile><BDFileContent>eA==</BDFileContent><BDFileDigitalSignal></BDFileDigitalSignal></BDFile>");
            Assert.Equal("文件信息损坏：BDFileDigitalSignal为空！", Message(Path.Combine(dir, "c.jsbf")));
            File.WriteAllText(Path.Combine(dir, "d.jszf"), "<ZBFile><ZBFileContent></ZBFileContent></ZBFile>");
            Assert.Equal("文件信息损坏：ZBFileContent为空！", Message(Path.Combine(dir, "d.jszf")));
            // e.pdf is never created; the message names the type as unsupported.
            Assert.Equal("解析失败，不支持的文件类型", Message(Path.Combine(dir, "e.pdf")));
        }

        [Fact]
        public void Control_price_file_lists_its_econ_files()
        {
            var zip = TestFiles.Zip(new Dictionary<string, string>
            {
                ["BD.xml"] = "<XiangMuInfo><BiaoShu><KongZhiJia><EconFile FileName=\"控制价\" TenderName=\"控制价.pdf\" FileSignature=\"s\" PbSignatureKey=\"k\"/></KongZhiJia></BiaoShu></XiangMuInfo>",
                ["BiaoShu/控制价.pdf"] = "控制价内容"
            });
            // The header is 控制价文件 rather than the FileName, and the PDF is read from BiaoShu/.
            Assert.Equal(new[] { "控制价文件=控制价内容" }, Open(TestFiles.SignedPackage(dir, "a.jsbf", "BDFile", zip)));
        }

        /// <summary>
        /// Entries from TBFiles are read from BiaoShu/ and those from TBFilesTech from JiShuBiao/.
        /// </summary>
        private static Dictionary<string, string> BidFiles() => new Dictionary<string, string>
        {
            ["TB.xml"] = "<XiangMuInfo><BiaoShu><TBFiles FileName=\"投标函\" TenderName=\"投标函.pdf\"/><TBFilesTech FileName=\"技术方案\" TenderName=\"技术方案.pdf\"/></BiaoShu></XiangMuInfo>",
            ["BiaoShu/投标函.pdf"] = "投标函内容",
            ["JiShuBiao/技术方案.pdf"] = "技术内容"
        };

        [Fact]
        public void Encrypted_bid_is_decrypted_with_the_lock_and_its_files_listed()
        {
            var zip = Path.Combine(dir, "GEFile.zip");
            File.WriteAllBytes(zip, TestFiles.Zip(BidFiles()));
            // Encrypts in-process with the soft lock's public key; the envelope and cryptograph go
            // into the .jstf XML.
            var envelope = GIssuance.SecurityService<ISecurityAutoXml>().EncryptFile(zip, SoftLock.Current.PublicKey, out var cryptograph, out _, out _);
            var jstf = Path.Combine(dir, "投标.jstf");
            File.WriteAllText(jstf, $"<TBFile><Cryptograph>{cryptograph}</Cryptograph><DigitalEnvelope>{envelope}</DigitalEnvelope></TBFile>");
            // Deleting the plain zip means the listing can only come from decrypting the .jstf.
            File.Delete(zip);

            Assert.Equal(new[] { "投标函=投标函内容", "技术方案=技术内容" }, Open(jstf));
        }

        [Fact]
        public void Unencrypted_bid_lists_its_files()
        {
            var njstf = Path.Combine(dir, "投标.njstf");
            // A .njstf is the plain zip itself, with no envelope.
            File.WriteAllBytes(njstf, TestFiles.Zip(BidFiles()));
            Assert.Equal(new[] { "投标函=投标函内容", "技术方案=技术内容" }, Open(njstf));
        }
    }
}

/*
 * Exercises the static helpers of ElreTixCommon: SHA-1 hashing of strings and files, Base64
 * conversion between strings and files, unpacking and verifying signed tender packages,
 * template-node visibility, and the version checks that gate project features. Each fact builds
 * its inputs in a fresh directory from TestFiles.TempDir. The tender tests also point
 * ServiceManager.AppRoot at that directory, because GetZBFile extracts under datas/views there and
 * reports the package version through the static zbVersion. Failures surface in different ways
 * depending on the helper: an empty string, a false result, or an Exception whose message the test
 * pins.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Text;
using DALMELIO.ElreTix.Common;
using DALMELIO.Framework;
using Xunit;

namespace DALMELIO.Tests
{
    public class CommonTests
    {
        /// <summary>
        /// Upper-case hexadecimal SHA-1 digest of the string "abc". The string and file helpers,
        /// and both GetEpointEhash variants, must all return exactly this text for the same input.
        /// </summary>
        private const string AbcSha1 = "A9993E364706816ABA3E25717850C26C9CD0D89D";

        [Fact]
        public void Hashes_of_strings_and_files_are_upper_case_sha1()
        {
            var file = Path.Combine(TestFiles.TempDir(), "a.txt");
            // File.WriteAllText without an encoding writes UTF-8 without a byte-order mark. The
            // file therefore holds just the three bytes of "abc", and its hash must equal the
            // string hash.
            File.WriteAllText(file, "abc");
            Assert.Equal(AbcSha1, ElreTixCommon.GetSha1HashByString("abc"));
            Assert.Equal(AbcSha1, ElreTixCommon.GetSha1HashByFile(file));
            // A missing file yields an empty string rather than an exception, so callers must
            // check for "" before using the hash.
            Assert.Equal("", ElreTixCommon.GetSha1HashByFile(file + ".missing"));
            Assert.Equal(AbcSha1, ElreTixCommon.GetEpointEhashByFile(file));
            Assert.Equal(AbcSha1, ElreTixCommon.GetEpointEhashByString("abc"));
        }

        [Fact]
        public void Base64_and_file_conversions_round_trip()
        {
            var dir = TestFiles.TempDir();
            Assert.Equal("投标文件", ElreTixCommon.FromBase64Str(ElreTixCommon.ToBase64Str("投标文件")));
            // Pins the exact encoded text, not only a round trip. A change in the byte encoding
            // used by EncodeBase64 would fail here even if decoding still matched.
            Assert.Equal("5oqV5qCH", ElreTixCommon.EncodeBase64("投标"));
            Assert.Equal("投标", ElreTixCommon.DecodeBase64("5oqV5qCH"));

            var text = Path.Combine(dir, "t.txt");
            Assert.True(ElreTixCommon.StrToFile("招标文件", text));
            Assert.Equal("招标文件", ElreTixCommon.FileToStr(text));
            // FileToBase64Str and Base64StrToFile pass the file through an in-memory string. The
            // copy must read back the same text as the source.
            Assert.True(ElreTixCommon.Base64StrToFile(ElreTixCommon.FileToBase64Str(text), Path.Combine(dir, "copy.txt")));
            Assert.Equal("招标文件", File.ReadAllText(Path.Combine(dir, "copy.txt")));

            // ConvertToBase64 writes the Base64 of the file's raw bytes, which the next assertion
            // compares with Convert.ToBase64String. ConvertFromBase64 then reverses it into a file
            // that reads back the original text.
            Assert.True(ElreTixCommon.ConvertToBase64(text, Path.Combine(dir, "t.b64")));
            Assert.Equal(Convert.ToBase64String(File.ReadAllBytes(text)), File.ReadAllText(Path.Combine(dir, "t.b64")));
            Assert.True(ElreTixCommon.ConvertFromBase64(Path.Combine(dir, "t.b64"), Path.Combine(dir, "back.txt")));
            Assert.Equal("招标文件", File.ReadAllText(Path.Combine(dir, "back.txt")));
            // A missing source gives "" from FileToBase64Str, matching the hash helpers' handling
            // of missing files.
            Assert.Equal("", ElreTixCommon.FileToBase64Str(Path.Combine(dir, "missing")));
            // 读不到的文件：不写空文件，返回 false
            Assert.False(ElreTixCommon.ConvertToBase64(Path.Combine(dir, "missing"), Path.Combine(dir, "m.b64")));
            Assert.False(ElreTixCommon.ConvertFromBase64(Path.Combine(dir, "missing"), Path.Combine(dir, "m.txt")));
            Assert.False(File.Exists(Path.Combine(dir, "m.b64")) || File.Exists(Path.Combine(dir, "m.txt")));
        }

        [Fact]
        public void Tender_file_is_verified_unpacked_and_its_region_read()
        {
            var dir = TestFiles.TempDir();
            // GetZBFile works relative to ServiceManager.AppRoot, so the extracted PBZB.xml is
            // looked for under this test's own directory.
            ServiceManager.AppRoot = dir;
            var zip = TestFiles.Zip(new Dictionary<string, string> { ["PBZB.xml"] = TestFiles.Pbzb("aldavo.房建市政.货物电梯（7.0平台）", "招标文件正文") });
            // The version string given to the package here is what zbVersion must hold after
            // GetZBFile reads it.
            var jszf = TestFiles.SignedPackage(dir, "t.jszf", "ZBFile", zip, "7.8.2015.5001");

            // GetZBFile returns the region identifier stored in PBZB.xml. As side effects it sets
            // zbVersion and extracts the package under datas/views, and Assert.Single shows the
            // XML lands there exactly once.
            Assert.Equal("aldavo.房建市政.货物电梯（7.0平台）", ElreTixCommon.GetZBFile(jszf));
            Assert.Equal("7.8.2015.5001", ElreTixCommon.zbVersion);
            Assert.Single(Directory.GetFiles(Path.Combine(dir, "datas", "views"), "PBZB.xml", SearchOption.AllDirectories));
        }

        [Fact]
        public void Tender_file_with_bad_signature_or_content_is_refused()
        {
            var dir = TestFiles.TempDir();
            ServiceManager.AppRoot = dir;
            var zip = TestFiles.Zip(new Dictionary<string, string> { ["PBZB.xml"] = TestFiles.Pbzb("x") });
            // The signed bytes differ from the zip the package carries, so verification must fail
            // with a plain Exception carrying this message.
            var forged = TestFiles.SignedPackage(dir, "forged.jszf", "ZBFile", zip, signed: Encoding.UTF8.GetBytes("其他内容"));
            Assert.Equal("文件解密或校验签名失败", Assert.Throws<Exception>(() => ElreTixCommon.GetZBFile(forged)).Message);

            var empty = Path.Combine(dir, "empty.jszf");
            // An unsigned ZBFile document with an empty ZBFileContent is refused with a message
            // about the empty content, not with a signature failure.
            File.WriteAllText(empty, "<ZBFile><ZBFileContent></ZBFileContent></ZBFile>");
            Assert.Equal("文件信息损坏：ZBFileContent为空！", Assert.Throws<Exception>(() => ElreTixCommon.GetZBFile(empty)).Message);

            // A correctly signed payload that is not a zip passes verification but fails at
            // unpacking, with a message of its own.
            var notZip = TestFiles.SignedPackage(dir, "notzip.jszf", "ZBFile", Encoding.UTF8.GetBytes("不是压缩包"));
            Assert.Equal("文件损坏，未能解包", Assert.Throws<Exception>(() => ElreTixCommon.GetZBFile(notZip)).Message);

            // A path with another extension is not treated as a tender package: GetZBFile returns
            // "" even though the file does not exist, so it is never opened.
            Assert.Equal("", ElreTixCommon.GetZBFile(Path.Combine(dir, "other.jscf")));
        }

        private static TemplateNode Node(string bookMark, params TemplateNode[] children) =>
            new TemplateNode { BookMark = bookMark, ChildNodes = new ObservableCollection<TemplateNode>(children) };

        [Fact]
        public void Template_node_visibility_and_signature_check_files()
        {
            var nodes = new ObservableCollection<TemplateNode> { Node("商务文件", Node("封面"), Node("目录")), Node("技术文件", Node("封面")) };
            // SetTemplateNodesVisible reaches every level, so both parents and their children end
            // up visible.
            ElreTixCommon.SetTemplateNodesVisible(nodes, true);
            Assert.True(nodes.All(n => n.IsVisible && n.ChildNodes.All(c => c.IsVisible)));

            // 本层没有匹配时才查下层，各分支都查
            ElreTixCommon.SetTemplateNodeVisible(nodes, "封面", false);
            Assert.False(nodes[0].ChildNodes[0].IsVisible);
            Assert.False(nodes[1].ChildNodes[0].IsVisible);
            // A sibling with a different bookmark keeps its visibility.
            Assert.True(nodes[0].ChildNodes[1].IsVisible);
            // 本层匹配时不再改下层
            nodes.Add(Node("封面"));
            ElreTixCommon.SetTemplateNodeVisible(nodes, "封面", true);
            Assert.False(nodes[0].ChildNodes[0].IsVisible);

            nodes[1].IsVisible = false;
            // Trace: the top level is now 商务文件 (visible), 技术文件 (hidden) and the added 封面
            // (visible). The result lists only the two visible top-level nodes, each as bookmark +
            // ".pdf". The visible child 目录 is not listed.
            Assert.Equal(new[] { "商务文件.pdf", "封面.pdf" }, ElreTixCommon.SetSignatureCheckFile(nodes.ToList()).Select(f => f.文件路径));
        }

        [Fact]
        public void Version_gates()
        {
            // True only when the first version is at least the second. Equal versions pass, one
            // build lower fails, and an empty version counts as too old rather than throwing.
            Assert.True(ElreTixCommon.projectCreateVersionMorepointVersion("7.8.2015.4620", "7.8.2015.4620"));
            Assert.False(ElreTixCommon.projectCreateVersionMorepointVersion("7.8.2015.4619", "7.8.2015.4620"));
            Assert.False(ElreTixCommon.projectCreateVersionMorepointVersion("", "7.8.2015.4620"));

            // The project version must not exceed the program version: 5001 against 5000 is
            // refused. Each missing version instead throws, with a message naming which one is
            // absent.
            Assert.True(ElreTixCommon.projectCanOpen("7.8.2015.5000", "7.8.2015.5000"));
            Assert.False(ElreTixCommon.projectCanOpen("7.8.2015.5001", "7.8.2015.5000"));
            Assert.StartsWith("没有获取到当前工程的版本号", Assert.Throws<Exception>(() => ElreTixCommon.projectCanOpen("", "7.8")).Message);
            Assert.StartsWith("没有获取到当前程序的版本号", Assert.Throws<Exception>(() => ElreTixCommon.projectCanOpen("7.8", null)).Message);

            // HWCanOpenProject applies a fixed floor: 7.8.2015.4970 is refused and 4971 accepted.
            Assert.False(ElreTixCommon.HWCanOpenProject("7.8.2015.4970"));
            Assert.True(ElreTixCommon.HWCanOpenProject("7.8.2015.4971"));

            // Both display checks read the creation version of the current solution's project. At
            // 7.8.2015.4630 one setting is shown and the other is not.
            ServiceManager.SlnService.CurrentSln.Project.CreateVers = "7.8.2015.4630";
            Assert.True(ElreTixCommon.是否需要投标人市场信用评价设置是否显示());
            Assert.False(ElreTixCommon.是否需要扣分项设置是否显示());

            Assert.Equal("1.08.1.3", ElreTixCommon.JSBPFDMapUrlAmendment("8.1.3"));
            Assert.Equal("1.08.1.3", ElreTixCommon.JSBPFDMapUrlAmendment("1.08.1.3"));
        }
    }
}

/*
 * Builds the inputs the tests feed to the code under test: a unique temp folder, an in-memory zip
 * from name-to-text pairs, and package files whose Base64 zip content is signed with the soft
 * lock. Pbzb and TenderFiles.Tender write PBZB.xml listings; Tender zips its listing and passes it
 * through SignedPackage to produce a tender .jszf file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Text;
using DALMELIO.Framework;

namespace DALMELIO.Tests
{
    /// <summary>
    /// 测试自己做的输入：临时目录、压缩包、用软件锁签名的招标文件
    /// </summary>
    public static class TestFiles
    {
        public static string TempDir()
        {
            // A GUID in N format makes each folder unique; folders are not removed here.
            var dir = Path.Combine(Path.GetTempPath(), "dalmelio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        public static byte[] Zip(Dictionary<string, string> files)
        {
            using (var ms = new MemoryStream())
            {
                // The ZipArchive must be disposed before ToArray because the central directory is
                // written on dispose; ToArray still works on the MemoryStream it closes.
                using (var zip = new ZipArchive(ms, ZipArchiveMode.Create))
                {
                    foreach (var f in files)
                        using (var w = new StreamWriter(zip.CreateEntry(f.Key).Open(), new UTF8Encoding(false))) w.Write(f.Value);
                }
                return ms.ToArray();
            }
        }

        /// <summary>
        /// 招标方的包：根元素 root 下内容（Base64 的 zip）、签名与招标人公钥
        /// </summary>
        public static string SignedPackage(string dir, string fileName, string root, byte[] zip, string version = "7.8.2015.5000", byte[] signed = null)
        {
            var path = Path.Combine(dir, fileName);
            // signed lets a caller sign bytes other than the embedded ones, giving a package whose
            // signature does not match its content; by default the zip itself is signed.
            var sign = Convert.ToBase64String(SoftLock.Current.Sign(signed ?? zip));
            // For root ZBFile this writes ZBFileContent and ZBFileDigitalSignal inside ZBFile,
            // then the same soft-lock public key as both ZBRPublicKey and ZBREncryptPublicKey, and
            // SoftVersion.
            File.WriteAllText(path, $"<{root}><{root}Content>{Convert.ToBase64String(zip)}</{root}Content><{root}DigitalSignal>{sign}</{root}DigitalSignal>"
                + $"<ZBRPublicKey>{SoftLock.Current.PublicKey}</ZBRPublicKey><ZBREncryptPublicKey>{SoftLock.Current.PublicKey}</ZBREncryptPublicKey><SoftVersion>{version}</SoftVersion></{root}>");
            return path;
        }

        public static string Pbzb(string 地区专业标识, params string[] files)
        {
            var sb = new StringBuilder("<XiangMuInfo><BiaoShu><ZBFileTender>");
            // Each name f becomes a ZBFile with TenderName f.pdf; names go in unescaped.
            foreach (var f in files) sb.Append($"<ZBFile FileName=\"{f}\" TenderName=\"{f}.pdf\" TenderLx=\"1\" FileLx=\"1\"/>");
            sb.Append($"</ZBFileTender><ZBInfo><ZBInfoMx BookMarkName=\"项目名称\" MarkValue=\"某项目\"/><ZBInfoMx BookMarkName=\"地区专业标识\" MarkValue=\"{地区专业标识}\"/></ZBInfo></BiaoShu></XiangMuInfo>");
            return sb.ToString();
        }
    }
}

namespace DALMELIO.Tests
{
    /// <summary>
    /// 货物电梯招标文件（.jszf）：PBZB.xml 有项目、招标要素、开标一览表、投标文件格式与评分办法
    /// </summary>
    public static class TenderFiles
    {
        public const string Region = "aldavo.房建市政.货物电梯（7.0平台）";

        public static string Tender(string dir, bool bill = false, bool consortium = false, string region = Region, string version = "7.8.2015.5000", string billXml = null, string[] documents = null)
        {
            // Flags set the bookmark values: bill gives 1 or 0, consortium 是 or 否.
            var mx = new Dictionary<string, string>
            {
                ["地区专业标识"] = region, ["是否接受联合体投标"] = consortium ? "是" : "否", ["有无清单"] = bill ? "1" : "0",
                ["报价方式"] = "1", ["是否需要投标保证金"] = "否", ["项目编号"] = "XM-001"
            };
            var pbzb = $"<XiangMuInfo XiangMuMC=\"电梯采购\" BiaoDuanMC=\"一标段\" BiaoDuanBM=\"BD-01\" JianSheDW=\"某医院\" ZhaoBiaoDL=\"某代理\"><BiaoShu>"
                + "<ZBFileTender><ZBFile FileName=\"招标文件正文\" TenderName=\"招标文件正文.pdf\" TenderLx=\"1\" FileLx=\"1\"/></ZBFileTender>"
                + "<ZBInfo>" + string.Concat(mx.Select(m => $"<ZBInfoMx BookMarkName=\"{m.Key}\" MarkValue=\"{m.Value}\"/>")) + "</ZBInfo>"
                + "<TBFileTender>" + string.Concat((documents ?? new[] { "一、封面", "二、企业基本信息", "(一)、投标人基本情况表", "十一、投标函" }).Select(f => $"<TBFileMx FileName=\"{f}\"/>")) + "</TBFileTender>"
                + "<PFMethod><PBBFSet TechAB=\"0\" IsAllowZGYS=\"1\" PBBFName=\"盐城省版综合评估法\"/><CBPS/><TechPS><TechCS Psys=\"施工方案/组织\" PFDMapUrl=\"\"/><TechCS Psys=\"售后服务\" PFDMapUrl=\"8.1.2\"/></TechPS></PFMethod>"
                + "</BiaoShu><JingJiBiao><KBInfo><KBInfoMX ID=\"1\" MC=\"投标人\" Type=\"投标单位名称\"/><KBInfoMX ID=\"2\" MC=\"项目负责人\" Type=\"项目负责人\"/>"
                + "<KBInfoMX ID=\"3\" MC=\"质量标准\" Type=\"质量标准\"/><KBInfoMX ID=\"4\" MC=\"投标总价（元）\" Type=\"投标总报价\"/></KBInfo></JingJiBiao></XiangMuInfo>";
            var files = new Dictionary<string, string> { ["PBZB.xml"] = pbzb, ["招标文件正文.pdf"] = "招标文件" };
            // The bill XML is packed only when given, under a fixed entry name.
            if (billXml != null) files["标准建设项目.xml"] = billXml;
            return TestFiles.SignedPackage(dir, "招标文件.jszf", "ZBFile", TestFiles.Zip(files), version);
        }
    }
}

using System;
using System.Collections.Generic;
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
            var dir = Path.Combine(Path.GetTempPath(), "dalmelio-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// <summary>
        /// 宿主（查看器程序）设置的地区扩展名，与 DALMELIO.Viewer 示例相同
        /// </summary>
        public static void SetRegionExtensions()
        {
            var ext = ServiceManager.Region.扩展名;
            ext.招标文件 = ".jszf";
            ext.答疑文件 = ".jscf";
            ext.投标文件 = ".jstf";
            ext.未加密投标文件 = ".njstf";
            ext.控制价文件 = ".jsbf";
        }

        public static byte[] Zip(Dictionary<string, string> files)
        {
            using (var ms = new MemoryStream())
            {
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
            var sign = Convert.ToBase64String(SoftLock.Current.Sign(signed ?? zip));
            File.WriteAllText(path, $"<{root}><{root}Content>{Convert.ToBase64String(zip)}</{root}Content><{root}DigitalSignal>{sign}</{root}DigitalSignal>"
                + $"<ZBRPublicKey>{SoftLock.Current.PublicKey}</ZBRPublicKey><SoftVersion>{version}</SoftVersion></{root}>");
            return path;
        }

        public static string Pbzb(string 地区专业标识, params string[] files)
        {
            var sb = new StringBuilder("<XiangMuInfo><BiaoShu><ZBFileTender>");
            foreach (var f in files) sb.Append($"<ZBFile FileName=\"{f}\" TenderName=\"{f}.pdf\" TenderLx=\"1\" FileLx=\"1\"/>");
            sb.Append($"</ZBFileTender><ZBInfo><ZBInfoMx BookMarkName=\"项目名称\" MarkValue=\"某项目\"/><ZBInfoMx BookMarkName=\"地区专业标识\" MarkValue=\"{地区专业标识}\"/></ZBInfo></BiaoShu></XiangMuInfo>");
            return sb.ToString();
        }
    }
}

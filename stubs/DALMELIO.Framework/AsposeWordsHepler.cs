// 替身：Word 文档的加密判断与转 PDF。本机没有 Aspose.Words：转换交给 LibreOffice（soffice --headless）。
using System;
using System.Diagnostics;
using System.IO;
using System.Text;

namespace DALMELIO.Framework
{
    public static class AsposeWordsHepler
    {
        /// <summary>
        /// 是否带打开密码：加密的 .docx 是含 EncryptedPackage 流的复合文档，
        /// 加密的 .doc 在 WordDocument 流的 FIB 中置 fEncrypted 位
        /// </summary>
        public static bool IsEncrypt(string doc)
        {
            var bytes = File.ReadAllBytes(doc);
            if (bytes.Length < 512 || BitConverter.ToUInt32(bytes, 0) != 0xE011CFD0) return false;
            var sectorSize = 1 << BitConverter.ToUInt16(bytes, 0x1E);
            // 目录项按 128 字节对齐，名称为 UTF-16
            for (var i = sectorSize; i + 128 <= bytes.Length; i += 128)
            {
                var nameLength = BitConverter.ToUInt16(bytes, i + 64);
                if (nameLength < 2 || nameLength > 64) continue;
                var name = Encoding.Unicode.GetString(bytes, i, nameLength - 2);
                if (name == "EncryptedPackage") return true;
                if (name == "WordDocument")
                {
                    var fib = (BitConverter.ToInt32(bytes, i + 0x74) + 1) * sectorSize;
                    return fib + 12 <= bytes.Length && (BitConverter.ToUInt16(bytes, fib + 0x0A) & 0x0100) != 0;
                }
            }
            return false;
        }

        public static void Convert_WordDocument_to_PDF(string source, string pdf)
        {
            var outDir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(outDir);
            try
            {
                var info = new ProcessStartInfo("soffice", $"--headless --convert-to pdf --outdir \"{outDir}\" \"{source}\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
                using (var p = Process.Start(info))
                {
                    p.StandardOutput.ReadToEnd();
                    p.WaitForExit();
                }
                var result = Path.Combine(outDir, Path.GetFileNameWithoutExtension(source) + ".pdf");
                if (!File.Exists(result)) throw new Exception($"LibreOffice 未能转换文件[{source}]");
                File.Copy(result, pdf, true);
            }
            finally
            {
                Directory.Delete(outDir, true);
            }
        }
    }
}

// 替身：Word 文档的加密判断与转 PDF。本机没有 Aspose.Words：转换交给 LibreOffice（soffice --headless）。
using System;
using System.Diagnostics;
using System.IO;
using OpenMcdf;

namespace DALMELIO.Framework
{
    public static class AsposeWordsHepler
    {
        /// <summary>
        /// 是否带打开密码：加密的 .docx 是含 EncryptedPackage 流的复合文档，
        /// 加密的 .doc 在 WordDocument 流的 FIB 中置 fEncrypted 位（复合文档由 OpenMcdf 读）
        /// </summary>
        public static bool IsEncrypt(string doc)
        {
            try
            {
                using (var root = RootStorage.OpenRead(doc))
                {
                    if (root.ContainsEntry("EncryptedPackage")) return true;
                    if (!root.TryOpenStream("WordDocument", out var stream)) return false;
                    using (stream)
                    {
                        var fib = new byte[12];
                        return stream.Read(fib, 0, fib.Length) == fib.Length && (BitConverter.ToUInt16(fib, 0x0A) & 0x0100) != 0;
                    }
                }
            }
            catch (Exception ex) when (ex is FormatException || ex is EndOfStreamException)
            {
                // 不是复合文档（如未加密的 .docx，或不足一个文件头）
                return false;
            }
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

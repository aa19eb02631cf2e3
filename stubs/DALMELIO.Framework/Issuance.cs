// 替身：框架的投标文件生成服务：模板编译（{属性名} 占位符，foreach 重复元素）、XSD 校验、压缩、
// 数字签名（软件锁）、证书选择与签章计数、HTML 页面转 PDF、合并 PDF、本机机器码。
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.NetworkInformation;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using System.Xml.Schema;
using PdfSharp.Pdf;
using PdfSharp.Pdf.IO;

namespace DALMELIO.Framework
{
    public static partial class GIssuance
    {
        public static partial class File
        {
            /// <summary>
            /// 删除整个目录；目录不存在不算错
            /// </summary>
            public static void FolderDelete(string dir)
            {
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }

            public static void FileCopy(string src, string dst) => System.IO.File.Copy(src, dst, true);
        }

        public static partial class Zip
        {
            /// <summary>
            /// 压缩目录，条目为相对目录的路径
            /// </summary>
            public static void ZipFolder(string dir, string zip)
            {
                System.IO.File.Delete(zip);
                using (var archive = ZipFile.Open(zip, ZipArchiveMode.Create))
                    foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                        archive.CreateEntryFromFile(f, f.Substring(dir.TrimEnd('/', '\\').Length + 1).Replace('\\', '/'));
            }

            /// <summary>
            /// 压缩包注释（JSON）中的专业标识与文件标识
            /// </summary>
            public static ZipComment ReadComment(string zip)
            {
                var bytes = System.IO.File.ReadAllBytes(zip);
                for (var i = bytes.Length - 22; i >= 0; i--)
                    if (BitConverter.ToUInt32(bytes, i) == 0x06054b50)
                        return Newtonsoft.Json.JsonConvert.DeserializeObject<ZipComment>(Encoding.UTF8.GetString(bytes, i + 22, BitConverter.ToUInt16(bytes, i + 20))) ?? new ZipComment();
                return new ZipComment();
            }
        }

        public static class Xml
        {
            // {属性名}：依次在各层对象上找属性（可用 a.b 取下级），找不到的占位符保留原样
            private static object Value(string path, IEnumerable<object> scope)
            {
                foreach (var data in scope)
                {
                    object value = data;
                    foreach (var name in path.Split('.'))
                    {
                        var p = value?.GetType().GetProperty(name);
                        value = p == null ? Missing.Value : p.GetValue(value);
                        if (value == Missing.Value) break;
                    }
                    if (value != Missing.Value) return value;
                }
                return Missing.Value;
            }

            private static string Fill(string text, IEnumerable<object> scope) =>
                Regex.Replace(text, @"\{([^{}\s]+)\}", m =>
                {
                    var value = Value(m.Groups[1].Value, scope);
                    return value == Missing.Value ? m.Value : value?.ToString() ?? "";
                });

            /// <summary>
            /// 编译模板：文本与属性中的 {属性名} 取 data 的属性值；带 foreach="集合属性" 的元素对集合的每一项重复一次
            /// （项内先找项的属性，再找外层对象的）
            /// </summary>
            public static void RunCompile(string template, string output, object data, object extra)
            {
                var doc = XDocument.Load(template);
                Compile(doc.Root, new List<object> { data });
                doc.Save(output);
            }

            private static void Compile(XElement element, List<object> scope)
            {
                foreach (var a in element.Attributes()) a.Value = Fill(a.Value, scope);
                foreach (var t in element.Nodes().OfType<XText>()) t.Value = Fill(t.Value, scope);
                foreach (var child in element.Elements().ToList())
                {
                    var each = child.Attribute("foreach");
                    if (each == null)
                    {
                        Compile(child, scope);
                        continue;
                    }
                    each.Remove();
                    foreach (var item in (Value(each.Value, scope) as IEnumerable)?.Cast<object>() ?? Enumerable.Empty<object>())
                    {
                        var copy = new XElement(child);
                        Compile(copy, new List<object> { item }.Concat(scope).ToList());
                        child.AddBeforeSelf(copy);
                    }
                    child.Remove();
                }
            }
        }

        public static class Xsd
        {
            /// <summary>
            /// 不符合 XSD 时抛出异常
            /// </summary>
            public static void Validate(string xml, string xsd)
            {
                var schemas = new XmlSchemaSet();
                schemas.Add(null, xsd);
                XDocument.Load(xml).Validate(schemas, (s, e) => throw new Exception($"[{Path.GetFileName(xml)}]不符合接口：{e.Message}"));
            }
        }
    }

    /// <summary>
    /// 压缩包注释
    /// </summary>
    public class ZipComment
    {
        public string 专业标识 { get; set; }

        public string 文件标识 { get; set; }
    }

    public static class HtmlHelper
    {
        /// <summary>
        /// HTML 页面（XHTML）按页面模型编译（同 GIssuance.Xml.RunCompile）后转 PDF
        /// </summary>
        public static void SaveHtmlToPDF(string html, HtmlPageModel page, string pdf)
        {
            var filled = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"), Path.GetFileName(html));
            Directory.CreateDirectory(Path.GetDirectoryName(filled));
            try
            {
                GIssuance.Xml.RunCompile(html, filled, page, null);
                AsposeWordsHepler.Convert_WordDocument_to_PDF(filled, pdf);
            }
            finally
            {
                Directory.Delete(Path.GetDirectoryName(filled), true);
            }
        }
    }

    /// <summary>
    /// 合并 PDF 时的一个书签：目标文件与上级书签
    /// </summary>
    public class Outline
    {
        public string title { get; set; }

        public string target { get; set; }

        public Outline Parent { get; set; }
    }

    public static class PDFHelper
    {
        public static bool IsPDF(string path)
        {
            try
            {
                using (PdfReader.Open(path, PdfDocumentOpenMode.Import)) return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 依次合并各书签的目标文件，每个文件一个书签（有上级时挂在上级书签下）。
        /// 替身不绘制封面、页码、目录和水印（需要排版引擎）
        /// </summary>
        public static void MergePdfFilesInsertFileName(string temp, string dest, List<Outline> outlines, bool cover, bool pageNo, bool catalog, string watermark)
        {
            using (var doc = new PdfDocument())
            {
                var made = new Dictionary<Outline, PdfOutline>();
                foreach (var o in outlines)
                {
                    PdfPage first = null;
                    using (var source = PdfReader.Open(o.target, PdfDocumentOpenMode.Import))
                        foreach (var page in source.Pages)
                        {
                            var added = doc.AddPage(page);
                            first = first ?? added;
                        }
                    var parent = o.Parent == null ? null : made.TryGetValue(o.Parent, out var p) ? p : made[o.Parent] = doc.Outlines.Add(o.Parent.title, first);
                    made[o] = (parent?.Outlines ?? doc.Outlines).Add(o.title, first);
                }
                doc.Save(temp);
            }
            System.IO.File.Copy(temp, dest, true);
            System.IO.File.Delete(temp);
        }

        /// <summary>
        /// 每 width 个字符插入一个换行
        /// </summary>
        public static string InsertNewLines(string text, int width) =>
            string.IsNullOrEmpty(text) ? text : Regex.Replace(text, $".{{{width}}}(?!$)", "$0\n");
    }

    /// <summary>
    /// 签章：证书选择与签章计数
    /// </summary>
    public static class GSignature
    {
        /// <summary>
        /// 选择签章证书（替身：插着的软件锁，用户确认）；false 为取消
        /// </summary>
        public static bool SelectSignature() => !string.IsNullOrEmpty(SoftLock.Current.企业名称) && GMessageHelper.Question("使用CA锁[" + SoftLock.Current.企业名称 + "]的证书签章？");

        /// <summary>
        /// PDF 中的签章（签名域）个数
        /// </summary>
        public static int GetSealCount(string pdf) => Regex.Matches(System.IO.File.ReadAllText(pdf, Encoding.GetEncoding("ISO-8859-1")), @"/Type\s*/Sig\b").Count;
    }

    /// <summary>
    /// 生成投标文件的数据基类：本机机器码与 CA 锁的信息
    /// </summary>
    public class DataInterfaceModelBase
    {
        public string 网卡 => NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback)
            .Select(n => n.GetPhysicalAddress().ToString()).FirstOrDefault(a => a != "") ?? "";

        public string 硬盘 => Read("/etc/machine-id") ?? DriveInfo.GetDrives().Where(d => d.IsReady).Select(d => d.Name + d.TotalSize).FirstOrDefault() ?? "";

        /// <summary>
        /// 处理器型号（x86 的 model name，ARM 的 CPU implementer/part 等）
        /// </summary>
        public string CPU => System.IO.File.Exists("/proc/cpuinfo")
            ? string.Join(" ", System.IO.File.ReadLines("/proc/cpuinfo").TakeWhile(l => l.Trim() != "").Where(l => l.StartsWith("model name") || l.StartsWith("CPU "))
                .Select(l => l.Substring(l.IndexOf(':') + 1).Trim()))
            : Environment.GetEnvironmentVariable("PROCESSOR_IDENTIFIER") ?? "";

        public string 主板 => Read("/sys/class/dmi/id/board_name") ?? Read("/sys/class/dmi/id/product_name") ?? Environment.MachineName;

        private static string Read(string file) => System.IO.File.Exists(file) ? System.IO.File.ReadAllText(file).Trim() : null;

        public string 锁硬件序列号 => SoftLock.Current.锁硬件序列号;

        /// <summary>
        /// 锁对其序列号的数字签名（Base64）
        /// </summary>
        public string 数字签名 => Convert.ToBase64String(SoftLock.Current.Sign(Encoding.UTF8.GetBytes(锁硬件序列号)));

        public string 签名公钥 => SoftLock.Current.PublicKey;

        public string 加密公钥 => SoftLock.Current.PublicKey;

        /// <summary>
        /// 生成投标文件的工具（模块）版本
        /// </summary>
        public string 工具版本 => GetType().Assembly.GetName().Version.ToString();
    }
}

namespace DALMELIO.Framework.DigitalSigna
{
    /// <summary>
    /// CA 锁的数字签名
    /// </summary>
    public static class Security
    {
        /// <summary>
        /// 文件的签名（Base64）
        /// </summary>
        public static string Sign(string file) => Convert.ToBase64String(SoftLock.Current.Sign(System.IO.File.ReadAllBytes(file)));

        public static class Service
        {
            /// <summary>
            /// 用 16 字符的证书密钥做 AES 加密（Base64）
            /// </summary>
            public static string EncryptByCertKey(string key16, string plain) =>
                Convert.ToBase64String(SoftLock.AesEncrypt(Encoding.UTF8.GetBytes(key16.PadRight(16).Substring(0, 16)), Encoding.UTF8.GetBytes(plain)));
        }
    }
}

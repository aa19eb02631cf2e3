// 替身：框架的文件、压缩、消息框与字符串帮助类。消息框只记日志，并给出用户通常的回答。
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace DALMELIO.Framework
{
    public static class GFileHelper
    {
        public static void FileCopy(string src, string dst) => File.Copy(src, dst, true);

        public static bool FileExists(string file) => File.Exists(file);

        public static void DirectoryCreate(string dir, int retries = 3) => Directory.CreateDirectory(dir);

        public static void FileDelete(string file, int retries) => File.Delete(file);
    }

    public static class ZipHelper
    {
        public static bool CheckZip(string zip)
        {
            try
            {
                using (var archive = ZipFile.OpenRead(zip)) return archive.Entries.Count >= 0;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 解压到目录，已有文件被覆盖
        /// </summary>
        public static void UnZipFile(string zip, string dir)
        {
            using (var archive = ZipFile.OpenRead(zip))
            {
                foreach (var entry in archive.Entries.Where(e => e.Name != ""))
                {
                    var path = Path.Combine(dir, entry.FullName);
                    Directory.CreateDirectory(Path.GetDirectoryName(path));
                    entry.ExtractToFile(path, true);
                }
            }
        }
    }

    /// <summary>
    /// 宿主的提示框：替身只记录要显示的内容
    /// </summary>
    public static class GMessageHelper
    {
        public static void ShowSuccessInfo(string msg) => ServiceManager.LoggerFacade.Write("INFO", msg, null);

        public static void ShowWarningInfo(string msg) => ServiceManager.LoggerFacade.Write("WARN", msg, null);

        public static void ShowFailInfo(string msg) => ServiceManager.LoggerFacade.Write("FAIL", msg, null);

        public static void Success(string msg) => ServiceManager.LoggerFacade.Write("INFO", msg, null);

        /// <summary>
        /// 替身对提问的回答（用户通常答“是”）；测试可改
        /// </summary>
        public static bool QuestionAnswer { get; set; } = true;

        /// <summary>
        /// 成功提示，附“查看文件”
        /// </summary>
        public static void ShowSuccessInfoWithViewFile(string path, string msg) => ServiceManager.LoggerFacade.Write("INFO", msg + " " + path, null);

        /// <summary>
        /// 带遮罩的模态窗口（替身只记录）
        /// </summary>
        public static void ShowDialogWithBg(System.Windows.Window window) => ServiceManager.LoggerFacade.Write("DIALOG", window.GetType().Name, null);

        public static bool Question(string msg)
        {
            ServiceManager.LoggerFacade.Write("ASK", msg, null);
            return QuestionAnswer;
        }
    }

    public static class MD5Helper
    {
        /// <summary>
        /// 32 位十六进制 MD5
        /// </summary>
        public static string GetMD5FromString(string text, Encoding encoding)
        {
            using (var md5 = MD5.Create()) return string.Concat(md5.ComputeHash(encoding.GetBytes(text)).Select(b => b.ToString("x2")));
        }

        public static string CreateMD5Hash(string text) => GetMD5FromString(text, Encoding.UTF8);
    }

    public static class JsonHelper
    {
        public static T DeserializeObject<T>(string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
    }

    public static class SecurityHelper
    {
        public static string MD5StringHash(string text) => MD5Helper.CreateMD5Hash(text);
    }

    public static class XmlSchemaHelper
    {
        /// <summary>
        /// 对象的 XML 序列化文本
        /// </summary>
        public static string XmlSerializer(object value)
        {
            using (var writer = new StringWriter())
            {
                new System.Xml.Serialization.XmlSerializer(value.GetType()).Serialize(writer, value);
                return writer.ToString();
            }
        }
    }

    /// <summary>
    /// INI 文件读取（段名固定为 system）
    /// </summary>
    public static class IniHelper
    {
        public static string Get(string iniFile, string key, string def)
        {
            if (!File.Exists(iniFile)) return def;
            var inSection = false;
            foreach (var line in File.ReadAllLines(iniFile).Select(l => l.Trim()))
            {
                if (line.StartsWith("[")) inSection = line.Equals("[system]", StringComparison.OrdinalIgnoreCase);
                else if (inSection && line.Contains("=") && line.Substring(0, line.IndexOf('=')).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return def;
        }
    }
}

namespace System
{
    public static class G7Extensions
    {
        /// <summary>
        /// 不是数字时为 0
        /// </summary>
        public static decimal ToSafeDecimal(this string value) => decimal.TryParse(value, out var d) ? d : 0;

        /// <summary>
        /// 不是整数时为 0
        /// </summary>
        public static int ToSafeInt(this string value) => int.TryParse(value, out var i) ? i : 0;

        /// <summary>
        /// 去掉文件名中不允许的字符
        /// </summary>
        public static string ToSafeFileName(this string name) => string.Concat(name.Split(IO.Path.GetInvalidFileNameChars().Concat(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }).ToArray()));

        /// <summary>
        /// 枚举值的名称
        /// </summary>
        public static string Name(this Enum value) => value.ToString();

        public static T DeserializeObject<T>(this string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);

        /// <summary>
        /// null 为空串
        /// </summary>
        public static string ToSafeString(this object value) => value?.ToString() ?? "";

        /// <summary>
        /// 去掉结尾的 suffix（若有）
        /// </summary>
        public static string TrimEnd(this string text, string suffix, StringComparison comparison) =>
            text.EndsWith(suffix, comparison) ? text.Substring(0, text.Length - suffix.Length) : text;

        /// <summary>
        /// 去掉开头的 prefix（若有）
        /// </summary>
        public static string TrimStart(this string text, string prefix) => text.StartsWith(prefix) ? text.Substring(prefix.Length) : text;

        /// <summary>
        /// 节点的 XML 文本，空节点为空串（用于日志）
        /// </summary>
        public static string ToSafeXmlString(this Xml.XmlNode node) => node?.OuterXml ?? "";

        /// <summary>
        /// 各行的副本
        /// </summary>
        public static Collections.ObjectModel.ObservableCollection<T> Clone<T>(this Collections.ObjectModel.ObservableCollection<T> rows) =>
            Newtonsoft.Json.JsonConvert.DeserializeObject<Collections.ObjectModel.ObservableCollection<T>>(Newtonsoft.Json.JsonConvert.SerializeObject(rows));

        /// <summary>
        /// 按 序号 重新编号（从 1 起）
        /// </summary>
        public static void UpdateRowNum<T>(this Collections.ObjectModel.ObservableCollection<T> rows) where T : DALMELIO.Framework.NotifyDataRow
        {
            for (var i = 0; i < rows.Count; i++) rows[i].序号 = (i + 1).ToString();
        }
    }
}

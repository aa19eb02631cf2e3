// 替身：框架的文件、压缩、消息框与字符串帮助类。消息框只记日志，并给出用户通常的回答。
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace DALMELIO.Framework
{
    public static class GFileHelper
    {
        public static void FileCopy(string src, string dst) => File.Copy(src, dst, true);

        public static bool FileExists(string file) => File.Exists(file);

        public static void DirectoryCreate(string dir, int retries = 3) => Directory.CreateDirectory(dir);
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

        public static T DeserializeObject<T>(this string json) => Newtonsoft.Json.JsonConvert.DeserializeObject<T>(json);
    }
}

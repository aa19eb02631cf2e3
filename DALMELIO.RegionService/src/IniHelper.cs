/*
 * Reads and writes keys of the fixed section "system" in an INI file through the Win32
 * private-profile API; the int and bool readers pass their default as text to the string reader
 * and convert what comes back.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace DALMELIO.RegionService
{
    /// <summary>
    /// Ini文件帮助类 - 目前的大小范围限制在255字符
    /// </summary>
    public static class IniHelper
    {
        static string section = "system";//默认段名

        [DllImport("kernel32")]
        static extern long WritePrivateProfileString(string section, string key, string val, string filepath);
        [DllImport("kernel32")]
        static extern long GetPrivateProfileString(string section, string key, string def, StringBuilder retVal, int size, string filepath);

        /// <summary>
        /// 读取字符串
        /// </summary>
        public static string Get(string file, string item, string def)
        {
            // Values longer than the 255-character buffer come back truncated; when the key or the
            // file is absent, the API copies def into the buffer instead.
            StringBuilder temp = new StringBuilder(255);
            GetPrivateProfileString(section, item, def, temp, 255, file);
            return temp.ToString();
        }
        /// <summary>
        /// 读取整型
        /// </summary>
        public static int Get(string file, string item, int def)
        {
            // Convert.ToInt32 throws FormatException if the stored text is not a whole number.
            return Convert.ToInt32(Get(file, item, def.ToString()));
        }
        /// <summary>
        /// 读取布尔
        /// </summary>
        public static bool Get(string file, string item, bool def)
        {
            // bool.ToString gives "True" or "False", which Convert.ToBoolean reads back; any other
            // stored text throws.
            return Convert.ToBoolean(Get(file, item, def.ToString()));
        }

        /// <summary>
        /// 写入(字符、数值、布尔)
        /// </summary>
        public static void Set(string file, string name, object value)
        {
            WritePrivateProfileString(section, name, value.ToString(), file);
        }
    }
}

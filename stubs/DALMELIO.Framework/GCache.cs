// 替身：框架的解决方案数据缓存。模型以 XML（XmlSerializer）保存在解决方案目录的 <模型类名>.xml；
// 新解决方案从模块旁的“项目模板”文件夹复制而来。
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace DALMELIO.Framework
{
    public static class GCache
    {
        /// <summary>
        /// 保存当前模型
        /// </summary>
        internal static Action Save = () => { };

        private static readonly object saveLock = new object();

        /// <summary>
        /// 载入解决方案的模型；解决方案目录还没有模型时先复制模块的项目模板
        /// </summary>
        public static void Init<T>() where T : DataModel<T>
        {
            var workDir = ServiceManager.SlnService.CurrentSln.WorkDir;
            var file = Path.Combine(workDir, typeof(T).Name + ".xml");
            if (!File.Exists(file))
                CopyFolder(Path.Combine(Path.GetDirectoryName(typeof(T).Assembly.Location), "项目模板"), workDir);
            var serializer = new XmlSerializer(typeof(T));
            using (var reader = File.OpenRead(file)) DataModel<T>.Current = (T)serializer.Deserialize(reader);
            DataModel<T>.Current.Track();
            Save = () =>
            {
                // 一次只存一份；先完整写入临时文件，再替换模型文件
                lock (saveLock)
                {
                    using (var writer = File.Create(file + ".tmp")) serializer.Serialize(writer, DataModel<T>.Current);
                    File.Replace(file + ".tmp", file, null);
                }
            };
        }

        private static void CopyFolder(string from, string to)
        {
            foreach (var dir in Directory.GetDirectories(from, "*", SearchOption.AllDirectories))
                Directory.CreateDirectory(dir.Replace(from, to));
            foreach (var f in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
                File.Copy(f, f.Replace(from, to), true);
        }

        /// <summary>
        /// 供 HTML 页面调用的具名功能
        /// </summary>
        public static class QYK
        {
            public static Dictionary<string, Action> Functions { get; } = new Dictionary<string, Action>();

            public static void Regist(string key, Action function) => Functions[key] = function;
        }
    }
}

// 替身：框架的数据模型基类（当前解决方案的数据）。GCache.Init<T>() 载入模型后，
// 顶层字段（及其下各层对象、集合）的改变都以顶层字段名触发 DataModel.PropertyChanged。
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Linq;
using System.Xml.Serialization;

namespace DALMELIO.Framework
{
    public class DataModel
    {
        /// <summary>
        /// 模型的某一顶层字段或其文件改变时触发，参数为字段名
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 键值数据（与模型一起保存）
        /// </summary>
        [XmlIgnore]
        public object KVDB { get; } = new Dictionary<string, string>();

        protected void RaiseChanged(string field) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(field));

        /// <summary>
        /// 文档文件（导入、转换）改变：各文档集合字段都算改变
        /// </summary>
        public void RaiseFileChanged()
        {
            foreach (var p in GetType().GetProperties().Where(p => typeof(IEnumerable).IsAssignableFrom(p.PropertyType) && p.PropertyType != typeof(string)))
                RaiseChanged(p.Name);
        }

        /// <summary>
        /// 监听各顶层字段
        /// </summary>
        internal void Track()
        {
            foreach (var p in GetType().GetProperties().Where(p => p.DeclaringType != typeof(DataModel) && p.GetIndexParameters().Length == 0))
                Hook(Get(this, p), p.Name, new HashSet<object>());
        }

        private static object Get(object owner, System.Reflection.PropertyInfo p)
        {
            try
            {
                return p?.GetValue(owner);
            }
            catch
            {
                return null;
            }
        }

        private void Hook(object value, string field, HashSet<object> seen)
        {
            if (value == null || value is string || !seen.Add(value)) return;
            if (value is INotifyPropertyChanged n)
            {
                n.PropertyChanged += (s, e) =>
                {
                    Hook(Get(s, s.GetType().GetProperty(e.PropertyName)), field, new HashSet<object>());
                    RaiseChanged(field);
                };
                foreach (var p in value.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0 && !p.PropertyType.IsValueType && p.PropertyType != typeof(string)))
                    Hook(Get(value, p), field, seen);
            }
            if (value is INotifyCollectionChanged c)
                c.CollectionChanged += (s, e) =>
                {
                    foreach (var item in e.NewItems ?? new object[0]) Hook(item, field, new HashSet<object>());
                    RaiseChanged(field);
                };
            if (value is IEnumerable list)
                foreach (var item in list) Hook(item, field, seen);
        }
    }

    public class DataModel<T> : DataModel where T : DataModel<T>
    {
        public static T Current { get; internal set; }
    }
}

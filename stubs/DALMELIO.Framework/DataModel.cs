// 替身：框架的数据模型基类（当前解决方案的数据）。
using System.ComponentModel;

namespace DALMELIO.Framework
{
    public class DataModel
    {
        /// <summary>
        /// 模型的某一顶层字段或其文件改变时触发，参数为字段名
        /// </summary>
        public static event PropertyChangedEventHandler PropertyChanged;
    }
}

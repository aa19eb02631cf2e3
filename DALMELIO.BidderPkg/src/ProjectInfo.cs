/*
 * Bindable project-level settings, mostly strings; each setter raises a notification under its
 * property name only when the value differs. 招标方式, 资审方式, both 评标办法 fields, 是否接受联合体投标, 确定中标人方式 and
 * 设置最高投标限价 start with preset text. Names, 项目编号, 是否包含技术标 and 最高投标限价提前发布天数 start null, and 是否有清单
 * starts false.
 */
using System.Windows.Controls;
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    public class ProjectInfo : NotifyModel
    {
        /// <summary>
        /// Held as a string, unlike the bool 是否有清单, so any text is accepted and nothing is set by
        /// default.
        /// </summary>
        public string 是否包含技术标
        {
            get { return 是否包含技术标_; }
            set { if (Equals(是否包含技术标_, value)) return; 是否包含技术标_ = value; RaisePropertyChanged("是否包含技术标"); }
        }private string 是否包含技术标_;

        public string 项目名称
        {
            get { return 项目名称_; }
            set { if (Equals(项目名称_, value)) return; 项目名称_ = value; RaisePropertyChanged("项目名称"); }
        }private string 项目名称_;

        /// <summary>
        /// 项目编号
        /// </summary>
        public string 项目编号
        {
            get { return projectCode; }
            // The backing field is projectCode, but the notification uses the property name 项目编号,
            // which is the name a binding to this property listens for.
            set { if (Equals(projectCode, value)) return; projectCode = value; RaisePropertyChanged("项目编号"); }
        }private string projectCode;

        /// <summary>
        /// 招标方式
        /// </summary>
        public string 招标方式
        {
            get { return 招标方式_; }
            set { if (Equals(招标方式_, value)) return; 招标方式_ = value; RaisePropertyChanged("招标方式"); }
        }private string 招标方式_ = "公开招标";

        /// <summary>
        /// 资审方式
        /// </summary>
        public string 资审方式
        {
            get { return 资审方式_; }
            set { if (Equals(资审方式_, value)) return; 资审方式_ = value; RaisePropertyChanged("资审方式"); }
        }private string 资审方式_ = "资格后审";

        /// <summary>
        /// 评标办法类型
        /// </summary>
        public string 评标办法类型
        {
            get { return 评标办法类型_; }
            // 评标办法类型 and 评标办法 start with the same text but are separate fields, so changing one
            // leaves the other as it was.
            set { if (Equals(评标办法类型_, value)) return; 评标办法类型_ = value; RaisePropertyChanged("评标办法类型"); }
        }private string 评标办法类型_ = "综合评估法";

        /// <summary>
        /// 评标办法
        /// </summary>
        public string 评标办法
        {
            get { return 评标办法_; }
            set { if (Equals(评标办法_, value)) return; 评标办法_ = value; RaisePropertyChanged("评标办法"); }
        }private string 评标办法_ = "综合评估法";

        /// <summary>
        /// 是否接收联合体投标
        /// </summary>
        public string 是否接受联合体投标
        {
            get { return 是否接受联合体投标_; }
            // Stored as text, not a bool, with the string "否" as its default.
            set { if (Equals(是否接受联合体投标_, value)) return; 是否接受联合体投标_ = value; RaisePropertyChanged("是否接受联合体投标"); }
        }private string 是否接受联合体投标_ = "否";

        /// <summary>
        /// 确定中标人方式
        /// </summary>
        public string 确定中标人方式
        {
            get { return 确定中标人方式_; }
            set { if (Equals(确定中标人方式_, value)) return; 确定中标人方式_ = value; RaisePropertyChanged("确定中标人方式"); }
        }private string 确定中标人方式_ = "确定中标候选人";

        /// <summary>
        /// 是否有清单
        /// </summary>
        public bool 是否有清单
        {
            get { return 是否有清单_; }
            set { if (Equals(是否有清单_, value)) return; 是否有清单_ = value; RaisePropertyChanged("是否有清单"); }
        }private bool 是否有清单_;

        /// <summary>
        /// 设置最高投标限价
        /// </summary>
        public string 设置最高投标限价
        {
            get { return 设置最高投标限价_; }
            // Changing this value neither clears nor updates 最高投标限价提前发布天数; the two are set
            // independently.
            set { if (Equals(设置最高投标限价_, value)) return; 设置最高投标限价_ = value; RaisePropertyChanged("设置最高投标限价"); }
        }private string 设置最高投标限价_ = "有，随招标文件一起发布";

        /// <summary>
        /// 最高投标限价提前发布天数
        /// </summary>
        public string 最高投标限价提前发布天数
        {
            // A day count held as a string, so no numeric range is enforced here, and it stays
            // null until set.
            get { return 最高投标限价提前发布天数_; }
            set { if (Equals(最高投标限价提前发布天数_, value)) return; 最高投标限价提前发布天数_ = value; RaisePropertyChanged("最高投标限价提前发布天数"); }
        }private string 最高投标限价提前发布天数_;

        /// <summary>
        /// 招标人名称
        /// </summary>
        public string 招标人名称
        {
            get { return 招标人名称_; }
            set { if (Equals(招标人名称_, value)) return; 招标人名称_ = value; RaisePropertyChanged("招标人名称"); }
        }private string 招标人名称_;

        /// <summary>
        /// 招标代理名称
        /// </summary>
        public string 招标代理名称
        {
            get { return 招标代理名称_; }
            set { if (Equals(招标代理名称_, value)) return; 招标代理名称_ = value; RaisePropertyChanged("招标代理名称"); }
        }private string 招标代理名称_;
    }
}

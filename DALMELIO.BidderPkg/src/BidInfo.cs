/*
 * Selectable bid-section and section-group rows for checklist screens; each property keeps a
 * private backing field and, through NotifyModel, raises PropertyChanged with its name only when
 * the value actually changes.
 */
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    /// <summary>
    /// 标段（包）信息，供投标标段选择界面勾选
    /// </summary>
    public class BidInfo : NotifyModel
    {
        /// <summary>
        /// 选择状态
        /// </summary>
        public bool 选择状态
        {
            get { return 选择状态_; }
            // Equals guards the write: setting the current value again returns early, so a bound
            // checkbox causes no second notification; the name string must match the property or
            // the view is not refreshed.
            set { if (Equals(选择状态_, value)) return; 选择状态_ = value; RaisePropertyChanged("选择状态"); }
        }private bool 选择状态_;

        /// <summary>
        /// 标段名称
        /// </summary>
        public string 标段名称
        {
            get { return 标段名称_; }
            set { if (Equals(标段名称_, value)) return; 标段名称_ = value; RaisePropertyChanged("标段名称"); }
        }private string 标段名称_;

        /// <summary>
        /// 标段编号
        /// </summary>
        public string 标段编号
        {
            get { return 标段编号_; }
            set { if (Equals(标段编号_, value)) return; 标段编号_ = value; RaisePropertyChanged("标段编号"); }
        }private string 标段编号_;
    }

    /// <summary>
    /// 标段组，供标段组选择界面勾选
    /// </summary>
    public class BidGroup : NotifyModel
    {
        /// <summary>
        /// 选择状态
        /// </summary>
        public bool 选择状态
        {
            get { return 选择状态_; }
            set { if (Equals(选择状态_, value)) return; 选择状态_ = value; RaisePropertyChanged("选择状态"); }
        }private bool 选择状态_;
    }

    /// <summary>
    /// 评审步骤的分值构成
    /// </summary>
    public class ScoresComposition
    {
    }
}

/*
 * Holds the review settings as a bindable model: thirteen string settings plus two observable
 * collections of rule rows, RuleSetting and RuleSetting2. Every setter follows one pattern:
 * compare with the stored value, return when equal, and otherwise store the value and call
 * RaisePropertyChanged with the property's own name. The class declares no validation attributes
 * and no ValidateExpr override, and it converts none of its values. Numeric-looking settings are
 * stored as text exactly as given. All fields start null except the formula text, which has a
 * default.
 */
namespace DALMELIO.BidderPkg
{
    using DALMELIO.Framework;
    using System;
    using System.Collections.ObjectModel;

    /// <summary>
    /// 评审设置信息
    /// </summary>
    public class EvaluationSettingInfo : NotifyModel
    {
        /// <summary>
        /// 评审步骤评分方式
        /// </summary>
        public string 评审步骤评分方式
        {
            get { return _评审步骤评分方式; }
            set
            {
                // Ordinal equality means null versus empty, or a change only in letter case,
                // counts as a new value and raises a notification.
                if (string.Equals(_评审步骤评分方式, value, StringComparison.Ordinal))
                { return; }
                _评审步骤评分方式 = value;
                RaisePropertyChanged(nameof(评审步骤评分方式));
            }
        }

        /// <summary>
        /// 技术标评审方式
        /// </summary>
        public string 技术标评审方式
        {
            get { return _技术标评审方式; }
            set
            {
                if (string.Equals(_技术标评审方式, value, StringComparison.Ordinal))
                { return; }
                _技术标评审方式 = value;
                RaisePropertyChanged(nameof(技术标评审方式));
            }
        }

        /// <summary>
        /// 有无报价打分评审
        /// </summary>
        public string 有无报价打分评审
        {
            get { return _有无报价打分评审; }
            set
            {
                if (string.Equals(_有无报价打分评审, value, StringComparison.Ordinal))
                { return; }
                _有无报价打分评审 = value;
                RaisePropertyChanged(nameof(有无报价打分评审));
            }
        }

        /// <summary>
        /// 通过一信封评审的投标人数量
        /// </summary>
        public string 通过一信封评审的投标人数量
        {
            // The bidder count is kept as text. Nothing here parses or range-checks it, so any
            // string, empty included, is stored.
            get { return _通过一信封评审的投标人数量; }
            set
            {
                if (string.Equals(_通过一信封评审的投标人数量, value, StringComparison.Ordinal))
                { return; }
                _通过一信封评审的投标人数量 = value;
                RaisePropertyChanged(nameof(通过一信封评审的投标人数量));
            }
        }

        /// <summary>
        /// 评标价计算公式
        /// </summary>
        public string 评标价计算公式
        {
            // Starts as the bracketed default formula from its field initializer rather than null,
            // so a fresh instance already reports a formula.
            get { return _评标价计算公式; }
            set
            {
                if (string.Equals(_评标价计算公式, value, StringComparison.Ordinal))
                { return; }
                _评标价计算公式 = value;
                RaisePropertyChanged(nameof(评标价计算公式));
            }
        }

        /// <summary>
        /// 打分汇总方式
        /// </summary>
        public string 打分汇总方式
        {
            get { return _打分汇总方式; }
            set
            {
                if (string.Equals(_打分汇总方式, value, StringComparison.Ordinal))
                { return; }
                _打分汇总方式 = value;
                RaisePropertyChanged(nameof(打分汇总方式));
            }
        }

        /// <summary>
        /// 计算规则
        /// </summary>
        public string 计算规则
        {
            get { return _计算规则; }
            set
            {
                if (string.Equals(_计算规则, value, StringComparison.Ordinal))
                { return; }
                _计算规则 = value;
                RaisePropertyChanged(nameof(计算规则));
            }
        }

        /// <summary>
        /// 其他规则内容
        /// </summary>
        public string 其他规则内容
        {
            get { return _其他规则内容; }
            set
            {
                if (string.Equals(_其他规则内容, value, StringComparison.Ordinal))
                { return; }
                _其他规则内容 = value;
                RaisePropertyChanged(nameof(其他规则内容));
            }
        }

        /// <summary>
        /// 基准价计算方法
        /// </summary>
        public string 基准价计算方法
        {
            get { return _基准价计算方法; }
            set
            {
                if (string.Equals(_基准价计算方法, value, StringComparison.Ordinal))
                { return; }
                _基准价计算方法 = value;
                RaisePropertyChanged(nameof(基准价计算方法));
            }
        }

        /// <summary>
        /// 计算价下浮率
        /// </summary>
        public string 计算价下浮率
        {
            // This rate, and the weight and the two deductions after it, stay strings throughout
            // this class. Turning them into numbers happens nowhere here.
            get { return _计算价下浮率; }
            set
            {
                if (string.Equals(_计算价下浮率, value, StringComparison.Ordinal))
                { return; }
                _计算价下浮率 = value;
                RaisePropertyChanged(nameof(计算价下浮率));
            }
        }

        /// <summary>
        /// 计算价权重
        /// </summary>
        public string 计算价权重
        {
            get { return _计算价权重; }
            set
            {
                if (string.Equals(_计算价权重, value, StringComparison.Ordinal))
                { return; }
                _计算价权重 = value;
                RaisePropertyChanged(nameof(计算价权重));
            }
        }

        /// <summary>
        /// 上浮扣分
        /// </summary>
        public string 上浮扣分
        {
            get { return _上浮扣分; }
            set
            {
                if (string.Equals(_上浮扣分, value, StringComparison.Ordinal))
                { return; }
                _上浮扣分 = value;
                RaisePropertyChanged(nameof(上浮扣分));
            }
        }

        /// <summary>
        /// 下浮扣分
        /// </summary>
        public string 下浮扣分
        {
            get { return _下浮扣分; }
            set
            {
                if (string.Equals(_下浮扣分, value, StringComparison.Ordinal))
                { return; }
                _下浮扣分 = value;
                RaisePropertyChanged(nameof(下浮扣分));
            }
        }

        /// <summary>
        /// 评委打分汇总规则设置
        /// </summary>
        public ObservableCollection<RuleSetting> 评委打分汇总规则设置
        {
            // ObservableCollection does not override Equals, so this is a reference test.
            // Assigning a different collection with the same items still raises a notification.
            // Adding or removing items in place never passes through this setter.
            get { return _评委打分汇总规则设置; }
            set
            {
                if (object.Equals(_评委打分汇总规则设置, value))
                { return; }
                _评委打分汇总规则设置 = value;
                RaisePropertyChanged(nameof(评委打分汇总规则设置));
            }
        }

        /// <summary>
        /// 平均值计算规则设置
        /// </summary>
        public ObservableCollection<RuleSetting2> 平均值计算规则设置
        {
            // Uses the same reference test as 评委打分汇总规则设置. The RuleSetting2 rows it holds carry
            // their own validation and row-position flags.
            get { return _平均值计算规则设置; }
            set
            {
                if (object.Equals(_平均值计算规则设置, value))
                { return; }
                _平均值计算规则设置 = value;
                RaisePropertyChanged(nameof(平均值计算规则设置));
            }
        }

        /// <summary>
        /// Backing fields for the string settings. Within this class each is written only by its
        /// property setter, so every change comes with a notification.
        /// </summary>
        string _评审步骤评分方式;
        string _技术标评审方式;
        string _有无报价打分评审;
        string _通过一信封评审的投标人数量;
        string _打分汇总方式;
        string _计算规则;
        string _其他规则内容;
        string _基准价计算方法;
        string _计算价下浮率;
        string _计算价权重;
        string _上浮扣分;
        string _下浮扣分;
        /// <summary>
        /// Both collections start null, so reading Count or iterating before one is assigned throws
        /// NullReferenceException.
        /// </summary>
        ObservableCollection<RuleSetting> _评委打分汇总规则设置;
        ObservableCollection<RuleSetting2> _平均值计算规则设置;

        /// <summary>
        /// 评标价计算公式
        /// </summary>
        string _评标价计算公式 = "[投标函中的投标总报价]";
    }
}

/*
 * Defines two bindable row models for score-interval rules, RuleSetting2 and RuleSetting. Each row
 * holds a lower and an upper bound and how many highest and lowest scores to drop, all as strings.
 * Both classes share the same logic: attribute-declared field rules, a ValidateExpr that requires
 * the lower bound to be below the upper one, and position flags derived from 第一条 and CanDelete.
 * They differ only in attribute settings. RuleSetting2 uses IntegerPart 5 with a GreaterEqual 0
 * minimum, while RuleSetting adds a 0 to 13 range. SumErrorCount chooses which fields count toward
 * a row's errors.
 */
namespace DALMELIO.BidderPkg
{
    using DALMELIO.Framework;
    using System;
    using System.Collections.Generic;

    #region 7.8 规则设置
    /// <summary>
    /// 评委打分规则设置
    /// </summary>
    public class RuleSetting2 : NotifyModel
    {
        /// <summary>
        /// 评委打分规则设置的下区间
        /// </summary>
        [Required]
        [IntegerNum(IntegerPart = 5)]
        [Compare(GreaterEqual = 0)]
        [AlsoValidateFor("上区间")]
        public string 下区间
        {
            // The two bounds name each other in AlsoValidateFor. The cross check itself sits in
            // ValidateExpr under 上区间, and its outcome changes when either bound changes.
            get { return _下区间; }
            set
            {
                if (string.Equals(_下区间, value, StringComparison.Ordinal))
                { return; }
                _下区间 = value;
                RaisePropertyChanged(nameof(下区间));
            }
        }


        /// <summary>
        /// 评委打分规则设置的上区间
        /// </summary>
        [Required]
        [IntegerNum(IntegerPart = 5)]
        [Compare(GreaterEqual = 0)]
        [AlsoValidateFor("下区间")]
        public string 上区间
        {
            get { return _上区间; }
            set
            {
                if (string.Equals(_上区间, value, StringComparison.Ordinal))
                { return; }
                _上区间 = value;
                RaisePropertyChanged(nameof(上区间));
            }
        }

        /// <summary>
        /// 评委打分规则设置的去掉最高数目
        /// </summary>
        [Required]
        [IntegerNum(IntegerPart = 5)]
        [Compare(GreaterEqual = 0)]
        public string 去掉最高数目
        {
            get { return _去掉最高数目; }
            set
            {
                if (string.Equals(_去掉最高数目, value, StringComparison.Ordinal))
                { return; }
                _去掉最高数目 = value;
                RaisePropertyChanged(nameof(去掉最高数目));
            }
        }

        /// <summary>
        /// 评委打分规则设置的去掉最低数目
        /// </summary>
        [Required]
        [IntegerNum(IntegerPart = 5)]
        [Compare(GreaterEqual = 0)]
        public string 去掉最低数目
        {
            get { return _去掉最低数目; }
            set
            {
                if (string.Equals(_去掉最低数目, value, StringComparison.Ordinal))
                { return; }
                _去掉最低数目 = value;
                RaisePropertyChanged(nameof(去掉最低数目));
            }
        }

        /// <summary>
        /// 是否第一条
        /// </summary>
        public bool 第一条
        {
            // Setting 第一条 also raises 最后一条 and 非最后一条, because both are computed from it. 中间条目
            // reads only CanDelete, so it is not raised here.
            get { return _第一条; }
            set
            {
                if (_第一条 == value)
                { return; }
                _第一条 = value;
                RaisePropertyChanged("最后一条");
                RaisePropertyChanged("非最后一条");
                RaisePropertyChanged(nameof(第一条));
            }
        }

        /// <summary>
        /// 中间的条目
        /// </summary>
        public bool 中间条目
        {
            get { return CanDelete; }
        }

        /// <summary>
        /// 最后一条
        /// </summary>
        public bool 最后一条
        {
            // Case by case: 第一条 true with CanDelete false is the first row, and CanDelete true is
            // a middle row whatever 第一条 is. Both false is the last row, so a row with neither flag
            // set counts as last.
            get { return !CanDelete && !第一条; }
        }

        /// <summary>
        /// 非最后一条
        /// </summary>
        public bool 非最后一条
        {
            // Derived only; its notifications come from the setters of 第一条 and CanDelete, so any
            // new input to 最后一条 needs matching RaisePropertyChanged calls or bindings go stale.
            get { return !最后一条; }
        }

        /// <summary>
        /// 是否可删除
        /// </summary>
        public bool CanDelete
        {
            get { return _CanDelete; }
            set
            {
                if (_CanDelete == value)
                { return; }
                // CanDelete feeds all three derived flags, so each is raised here. Leaving one out
                // would keep a binding on it showing the old state.
                _CanDelete = value;
                RaisePropertyChanged("中间条目");
                RaisePropertyChanged("最后一条");
                RaisePropertyChanged("非最后一条");
                RaisePropertyChanged(nameof(CanDelete));
            }
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>验证结果</returns>
        protected override string ValidateExpr(string columnName)
        {
            // Only the upper-bound column gets the cross check. Example: 下区间 "10" with 上区间 "10"
            // gives 10 >= 10 and the message, while 上区间 "11" returns empty.
            if (columnName == nameof(上区间))
            {
                if (下区间.ToSafeInt() >= 上区间.ToSafeInt())
                {
                    return "必须大于下区间";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 统计错误数量
        /// </summary>
        public int SumErrorCount(bool isLast)
        {
            // The drop counts are always included. A last row adds 下区间 instead of 上区间, so its
            // upper bound, and with it the ValidateExpr comparison, is left out. Example: isLast
            // false gives 去掉最高数目, 去掉最低数目, 上区间.
            var list = new List<string> { "去掉最高数目", "去掉最低数目" };
            list.Add(isLast ? "下区间" : "上区间");
            return SumValidateErrors(list);
        }

        string _下区间;
        string _上区间;
        string _去掉最高数目;
        string _去掉最低数目;
        /// <summary>
        /// Both flag fields start false, so a new row reads as the last row until one of them is
        /// set.
        /// </summary>
        bool _第一条;
        bool _CanDelete;
    }
    #endregion

    #region 规则设置
    /// <summary>
    /// 规则设置
    /// </summary>
    public class RuleSetting : NotifyModel
    {
        /// <summary>
        /// 评委打分规则设置的下区间
        /// </summary>
        [Required]
        [IntegerNum(IntegerPart = 4)]
        [Compare(GreaterEqual = 0, LessEqual = 13)]
        [AlsoValidateFor("上区间")]
        public string 下区间
        {
            // Same pattern as RuleSetting2.下区间, but Compare limits both bounds and both drop
            // counts to 0 through 13, and the bounds use IntegerPart 4.
            get { return _下区间; }
            set
            {
                if (string.Equals(_下区间, value, StringComparison.Ordinal))
                { return; }
                _下区间 = value;
                RaisePropertyChanged(nameof(下区间));
            }
        }


        /// <summary>
        /// 评委打分规则设置的上区间
        /// </summary>
        [Required]
        [AlsoValidateFor("下区间")]
        [Compare(GreaterEqual = 0, LessEqual = 13)]
        [IntegerNum(IntegerPart = 4)]
        public string 上区间
        {
            get { return _上区间; }
            set
            {
                if (string.Equals(_上区间, value, StringComparison.Ordinal))
                { return; }
                _上区间 = value;
                RaisePropertyChanged(nameof(上区间));
            }
        }

        /// <summary>
        /// 评委打分规则设置的去掉最高数目
        /// </summary>
        [Required]
        [IntegerNum]
        [Compare(GreaterEqual = 0, LessEqual = 13)]
        public string 去掉最高数目
        {
            // IntegerNum here has no IntegerPart set, unlike the bounds, so the attribute's own
            // default applies to the drop counts.
            get { return _去掉最高数目; }
            set
            {
                if (string.Equals(_去掉最高数目, value, StringComparison.Ordinal))
                { return; }
                _去掉最高数目 = value;
                RaisePropertyChanged(nameof(去掉最高数目));
            }
        }

        /// <summary>
        /// 评委打分规则设置的去掉最低数目
        /// </summary>
        [Required]
        [IntegerNum]
        [Compare(GreaterEqual = 0, LessEqual = 13)]
        public string 去掉最低数目
        {
            get { return _去掉最低数目; }
            set
            {
                if (string.Equals(_去掉最低数目, value, StringComparison.Ordinal))
                { return; }
                _去掉最低数目 = value;
                RaisePropertyChanged(nameof(去掉最低数目));
            }
        }

        /// <summary>
        /// 是否第一条
        /// </summary>
        public bool 第一条
        {
            get { return _第一条; }
            set
            {
                if (_第一条 == value)
                { return; }
                _第一条 = value;
                RaisePropertyChanged("最后一条");
                RaisePropertyChanged("非最后一条");
                RaisePropertyChanged(nameof(第一条));
            }
        }

        /// <summary>
        /// 中间的条目
        /// </summary>
        public bool 中间条目
        {
            get { return CanDelete; }
        }

        /// <summary>
        /// 最后一条
        /// </summary>
        public bool 最后一条
        {
            get { return !CanDelete && !第一条; }
        }

        /// <summary>
        /// 非最后一条
        /// </summary>
        public bool 非最后一条
        {
            get { return !最后一条; }
        }

        /// <summary>
        /// 是否可删除
        /// </summary>
        public bool CanDelete
        {
            get { return _CanDelete; }
            set
            {
                if (_CanDelete == value)
                { return; }
                _CanDelete = value;
                RaisePropertyChanged("中间条目");
                RaisePropertyChanged("最后一条");
                RaisePropertyChanged("非最后一条");
                RaisePropertyChanged(nameof(CanDelete));
            }
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>验证结果</returns>
        protected override string ValidateExpr(string columnName)
        {
            if (columnName == nameof(上区间))
            {
                // Same cross check as RuleSetting2. With the 0 to 13 range, 下区间 13 leaves no valid
                // 上区间: 13 or less fails here, and anything above 13 falls outside the Compare
                // range.
                if (下区间.ToSafeInt() >= 上区间.ToSafeInt())
                {
                    return "必须大于下区间";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// 统计错误数量
        /// </summary>
        public int SumErrorCount(bool isLast)
        {
            // Returns whatever SumValidateErrors reports for the three names. A row flagged last
            // is not checked on 上区间.
            var list = new List<string> { "去掉最高数目", "去掉最低数目" };
            list.Add(isLast ? "下区间" : "上区间");
            return SumValidateErrors(list);
        }

        string _下区间;
        string _上区间;
        string _去掉最高数目;
        string _去掉最低数目;
        bool _第一条;
        bool _CanDelete;
    }
    #endregion
}

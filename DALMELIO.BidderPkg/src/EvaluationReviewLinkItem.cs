/*
 * Holds one editable row of a review-factor table: the factor text, its standard, a score kept as
 * a string, and two flags. Each setter returns early when the value is unchanged. Otherwise it
 * stores the value and calls RaisePropertyChanged with the property's own name, so change notices
 * fire only on real changes. Score rules are built in ValidateExpr and apply only while 分值可编辑 is
 * true; every other case returns an empty result there.
 */
namespace DALMELIO.BidderPkg
{
    using DALMELIO.Framework;
    using System;
    using System.Collections.Generic;
     
    /// <summary>
    /// 评审因素
    /// </summary>
    public class EvaluationReviewLinkItem : NotifyDataRow
    {
        /// <summary>
        /// 评审因素
        /// </summary>
        [Required]
        [MaxLength(500)]
        public string 评审因素
        {
            get { return _评审因素; }
            set
            {
                // Ordinal comparison treats null and an empty string as different values, so
                // switching between them still raises a change.
                if (string.Equals(_评审因素, value, StringComparison.Ordinal))
                { return; }
                _评审因素 = value;
                RaisePropertyChanged(nameof(评审因素));
            }
        }

        /// <summary>
        /// 评审标准
        /// </summary>
        [MaxLength(1000)]
        public string 评审标准
        {
            get { return _评审标准; }
            set
            {
                if (string.Equals(_评审标准, value, StringComparison.Ordinal))
                { return; }
                _评审标准 = value;
                RaisePropertyChanged(nameof(评审标准));
            }
        }

        /// <summary>
        /// 分值
        /// </summary>
        public string 分值
        {
            get { return _分值; }
            set
            {
                if (string.Equals(_分值, value, StringComparison.Ordinal))
                { return; }
                _分值 = value;
                RaisePropertyChanged(nameof(分值));
            }
        }

        /// <summary>
        /// 分值是否可编辑
        /// </summary>
        public bool 分值可编辑
        {
            get { return _分值可编辑; }
            set
            {
                if (_分值可编辑 == value)
                { return; }
                _分值可编辑 = value;
                RaisePropertyChanged(nameof(分值可编辑));
            }
        }

        /// <summary>
        /// 是否可编辑
        /// </summary>
        public bool RowEdit
        {
            // Starts true because of its field initializer, while 分值可编辑 starts false.
            get { return _RowEdit; }
            set
            {
                if (_RowEdit == value)
                { return; }
                _RowEdit = value;
                RaisePropertyChanged(nameof(RowEdit));
            }
        }

        /// <summary>
        /// 验证
        /// </summary>
        /// <param name="columnName">列名</param>
        /// <returns>验证结果</returns>
        protected override string ValidateExpr(string columnName)
        {
            // The rule list is created on each call, and only when the score is editable. With
            // 分值可编辑 false, any 分值 content, even empty, gets an empty result here.
            if (columnName == nameof(分值) && 分值可编辑)
            {
                // The Required, DecimalNum (DecimalPart 2) and Compare (GreaterThan 0, LessEqual
                // 100) rules are passed by the property name to ValidateByValidators, and its
                // result is returned unchanged.
                return ValidateByValidators(nameof(分值), new List<ValidatorAttribute>()
                {
                    new RequiredAttribute(),
                    new DecimalNumAttribute() { DecimalPart = 2 },
                    new CompareAttribute() { GreaterThan = 0, LessEqual = 100 },
                });
            }
            return string.Empty;
        }

        string _评审因素;
        string _评审标准;
        string _分值;
        bool _分值可编辑;

        /// <summary>
        /// 是否可编辑
        /// </summary>
        bool _RowEdit = true;
    }
}

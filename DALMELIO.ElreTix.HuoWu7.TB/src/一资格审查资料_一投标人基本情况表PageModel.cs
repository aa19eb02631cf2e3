/*
 * Lists the bidding enterprises from G7QYK.企业 for the bidder information table, with no per-field
 * validation because ValidateExpr returns an empty string. The page counts one error while the
 * collection is empty.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 投标人基本情况表
    /// </summary>
    public partial class 一资格审查资料_一投标人基本情况表PageModel : HtmlPageModel
    {
        /// <summary>
        /// 投标企业
        /// </summary>
        public ObservableCollection<QYK企业> 投标企业
        {
            get { return G7QYK.企业; }
        }

        protected override string ValidateExpr(string columnName)
        {
            return "";
        }

        public override int SumErrorCount()
        {
            var count = 0;

            // However many enterprises there are, this page reports at most one error, and zero
            // enterprises gives 1.
            if (投标企业.Count <= 0) count = 1;

            return count;
        }

        public override int SumErrorCount(string bookmark)
        {
            var count = 0;

            return count;
        }
    }
}

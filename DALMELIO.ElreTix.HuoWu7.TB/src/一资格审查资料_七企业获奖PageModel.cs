/*
 * Exposes G7QYK.企业 read-only for the enterprise awards page. No validation applies here:
 * ValidateExpr returns an empty string and both SumErrorCount overloads always return 0, so the
 * page adds no errors whatever the collection holds.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System.Collections.ObjectModel;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 企业获奖
    /// </summary>
    public partial class 一资格审查资料_七企业获奖PageModel : HtmlPageModel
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

            return count;
        }

        public override int SumErrorCount(string bookmark)
        {
            var count = 0;

            return count;
        }

    }
}

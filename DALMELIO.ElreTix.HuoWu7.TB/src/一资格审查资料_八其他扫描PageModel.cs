/*
 * Backs the other-scans page with read-only access to G7QYK.企业. Because ValidateExpr returns an
 * empty string and both SumErrorCount overloads return 0, nothing on this page is ever counted as
 * an error.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System.Collections.ObjectModel;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 其他扫描
    /// </summary>
    public partial class 一资格审查资料_八其他扫描PageModel : HtmlPageModel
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

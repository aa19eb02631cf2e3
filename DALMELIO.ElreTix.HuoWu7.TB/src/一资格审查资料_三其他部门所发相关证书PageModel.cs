/*
 * Gives the certificates-from-other-departments page read-only access to G7QYK.企业. Nothing here is
 * validated: ValidateExpr yields an empty string and both error-count overloads return 0, so this
 * page never contributes errors of its own.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System.Collections.ObjectModel;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 其他部门所发相关证书
    /// </summary>
    public partial class 一资格审查资料_三其他部门所发相关证书PageModel : HtmlPageModel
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

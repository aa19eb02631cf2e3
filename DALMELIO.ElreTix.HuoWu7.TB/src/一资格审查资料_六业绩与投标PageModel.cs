/*
 * Shows the enterprise performance records that ReadSelect gathers from G7QYK.企业 for the
 * performance and contracts page. Field validation is off, since ValidateExpr returns an empty
 * string.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 业绩与在手合同情况
    /// </summary>
    public partial class 一资格审查资料_六业绩与投标PageModel : HtmlPageModel
    {
        /// <summary>
        /// 企业业绩
        /// </summary>
        public ObservableCollection<QYK企业业绩> 企业业绩
        {
            get { return G7QYK.企业.ReadSelect(p => p.企业业绩); }
        }

        protected override string ValidateExpr(string columnName)
        {
            return "";
        }

        public override int SumErrorCount()
        {
            var count = 0;

            // An empty performance list counts as one error. The bookmark overload below does not
            // make this check and always returns 0.
            if (this.企业业绩.Count <= 0) count = 1;

            return count;
        }

        public override int SumErrorCount(string bookmark)
        {
            var count = 0;

            return count;
        }
    }
}

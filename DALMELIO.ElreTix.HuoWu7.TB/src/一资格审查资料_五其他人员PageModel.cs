/*
 * Presents the project management staff that ReadSelect collects from G7QYK.企业 for the other-staff
 * page. Errors come from SumValidateErrors over an empty column list, plus one error when no staff
 * are present.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 其他人员
    /// </summary>
    public partial class 一资格审查资料_五其他人员PageModel : HtmlPageModel
    {
        /// <summary>
        /// 项目管理人员
        /// </summary>
        public ObservableCollection<QYK人员> 项目管理人员
        {
            get { return G7QYK.企业.ReadSelect(p => p.项目管理人员); }
        }

        public override int SumErrorCount()
        {
            var columns = new List<string>() {  };

            int count = SumValidateErrors(columns);

            // This assignment replaces the validation count instead of adding to it, so an empty
            // staff list yields exactly 1.
            if (this.项目管理人员.Count <= 0) count = 1;

            return count;
        }

        public override int SumErrorCount(string bookmark)
        {
            var columns = new List<string>() { };

            int count = SumValidateErrors(columns);

            return count;
        }
    }
}

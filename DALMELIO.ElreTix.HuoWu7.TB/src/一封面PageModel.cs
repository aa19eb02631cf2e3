/*
 * Backs the cover page by reading and writing project and bid fields directly on the shared
 * DataModel<Model>.Current, so edits here are seen by every page that reads the same model.
 * Setters raise change notification only when the value differs. The error count validates just
 * the cover date.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 封面
    /// </summary>
    public partial class 一封面PageModel : HtmlPageModel
    {

        public string 项目名称
        {
            get { return DataModel<Model>.Current.项目信息.项目名称; }
            set
            {
                // Skipping equal values stops RaisePropertyChanged from firing on redundant
                // writes; string.Equals treats two nulls as equal.
                if (string.Equals(项目名称, value)) return;
                DataModel<Model>.Current.项目信息.项目名称 = value;
                RaisePropertyChanged("项目名称");
            }
        }
        public string 项目编号
        {
            get { return DataModel<Model>.Current.项目信息.项目编号; }
            set
            {
                if (string.Equals(项目编号, value)) return;
                DataModel<Model>.Current.项目信息.项目编号 = value;
                RaisePropertyChanged("项目编号");
            }
        }
        public string 投标单位名称
        {
            get
            {
                // The consortium name is used only when the project accepts consortium bids (flag
                // "是" or "接受") and the bidder's flag is "是". For example, project "接受" with bidder
                // "否" falls back to the single bidder name.
                if ((DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是"
                    || DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受")
                    && DataModel<Model>.Current.投标信息.是否联合体投标 == "是") return DataModel<Model>.Current.投标信息.联合体名称;
                else return DataModel<Model>.Current.投标信息.投标单位名称;
            }
        }
        public string 投标封面日期
        {
            get { return DataModel<Model>.Current.投标信息.投标封面日期; }
            set
            {
                if (string.Equals(投标封面日期, value)) return;
                DataModel<Model>.Current.投标信息.投标封面日期 = value;
                RaisePropertyChanged("投标封面日期");
            }
        }

        public override int SumErrorCount()
        {
            var columns = new List<string>() { "投标封面日期" };

            int count = SumValidateErrors(columns);

            return count;
        }

        /// <summary>
        /// The bookmark is not consulted, so both overloads validate the same single column.
        /// </summary>
        public override int SumErrorCount(string bookmark)
        {
            var columns = new List<string>() { "投标封面日期" };

            int count = SumValidateErrors(columns);

            return count;
        }
    }
}

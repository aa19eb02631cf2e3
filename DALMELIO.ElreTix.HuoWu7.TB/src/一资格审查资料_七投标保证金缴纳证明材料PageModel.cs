/*
 * Supports the bid bond proof page by exposing the enterprise collection and the project name as
 * editable properties over shared state. Its error count always returns 0. As a side effect, it
 * recomputes base.标段唯一标识 from the enterprises and the model's KVDB, so the identifier tracks the
 * current data each time the count is taken.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System;
using System.Collections.ObjectModel;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 投标保证金缴纳证明材料
    /// </summary>
    public partial class 一资格审查资料_七投标保证金缴纳证明材料PageModel : HtmlPageModel
    {
        /// <summary>
        /// 投标企业
        /// </summary>
        public ObservableCollection<QYK企业> 投标企业
        {
            get { return G7QYK.企业; }
            set
            {
                if (object.Equals(投标企业, value)) return;
                G7QYK.企业 = value;
                RaisePropertyChanged("投标企业");
            }
        }
        public string 项目名称
        {
            get { return DataModel<Model>.Current.项目信息.项目名称; }
            set
            {
                if (string.Equals(项目名称, value)) return;
                DataModel<Model>.Current.项目信息.项目名称 = value;
                RaisePropertyChanged("项目名称");
            }
        }

        public void Setflag()
        {
            // The enterprise XML comes first and the KVDB JSON second; changing this order or
            // either serialization changes the resulting 标段唯一标识.
            string hash = "";
            hash += XmlSchemaHelper.XmlSerializer(投标企业);
            hash += Newtonsoft.Json.JsonConvert.SerializeObject(((DataModel)DataModel<Model>.Current).KVDB);
            base.标段唯一标识 = SecurityHelper.MD5StringHash(hash);
        }

        public override int SumErrorCount(string bookmark)
        {
            var count = 0;

            return count;
        }

        public override int SumErrorCount()
        {

            Setflag();

            return 0;
        }

    }
}

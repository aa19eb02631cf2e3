/*
 * Page model for cover-style front matter. Each property reads straight through to the current
 * shared model's 清单信息, or to 投标信息 for 标段编号, on every get. Nothing is cached, and the read-only
 * properties raise no change notification. Only 投标总说明内容 writes back, and both SumErrorCount
 * overloads report zero.
 */
using DALMELIO.Framework;
using DALMELIO.ElreTix.HuoWu7.TB;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    public class 封面PageModel : HtmlPageModel
    {
        public string 标段名称
        {
            get { return DataModel<Model>.Current.清单信息.清单标段名称; }
        }

        public string 标段编号
        {
            get { return DataModel<Model>.Current.投标信息.标段编号; }
        }

        public string 投标人名称
        {
            get { return DataModel<Model>.Current.清单信息.清单投标人; }
        }

        public string 清单封面编制日期
        {
            get { return DataModel<Model>.Current.清单信息.清单封面编制日期; }
        }

        public string 清单招标人名称
        {
            get
            {
                return DataModel<Model>.Current.清单信息.清单招标人名称;
            }
        }

        public string 投标总价
        {
            get { return DataModel<Model>.Current.清单信息.投标总价; }
        }

        public string 投标人法定代表人或其授权人
        {
            get { return DataModel<Model>.Current.清单信息.投标人法定代表人或其授权人; }
        }

        public string 投标编制人
        {
            get { return DataModel<Model>.Current.清单信息.投标编制人; }
        }

        public string 投标总说明内容
        {
            get
            {
                return DataModel<Model>.Current.清单信息.投标总说明内容;
            }
            set
            {
                // The setter compares against the model's current value through the getter, so an
                // unchanged write neither touches the model nor notifies.
                if (投标总说明内容 == value) return;
                DataModel<Model>.Current.清单信息.投标总说明内容 = value;
                RaisePropertyChanged("投标总说明内容");
            }
        }

        public override int SumErrorCount()
        {
            return 0;
        }

        public override int SumErrorCount(string bookmark)
        {
            return 0;
        }
    }
}

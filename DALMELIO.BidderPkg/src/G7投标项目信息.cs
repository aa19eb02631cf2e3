/*
 * A bindable record holding 标段GUID, 标段名称, 标段编号 and four 负责人 fields, all strings, plus the bool
 * 技术标是否暗标. Each setter compares with object.Equals and returns early on an unchanged value, so
 * listeners hear only real changes. The name passed to RaisePropertyChanged matches the property
 * it belongs to.
 */
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    public class G7投标项目信息 : NotifyModel
    {

        /// <summary>
        /// 标段GUID
        /// </summary>
        public string 标段GUID
        {
            get { return 标段GUID_; }
            // Setting the same GUID again, including null over null, raises nothing, because
            // object.Equals(null, null) is true.
            set { if (Equals(标段GUID_, value)) return; 标段GUID_ = value; RaisePropertyChanged("标段GUID"); }
        }private string 标段GUID_;

        /// <summary>
        /// 标段名称
        /// </summary>
        public string 标段名称
        {
            get { return 标段名称_; }
            set { if (Equals(标段名称_, value)) return; 标段名称_ = value; RaisePropertyChanged("标段名称"); }
        }private string 标段名称_;

        /// <summary>
        /// 标段编号
        /// </summary>
        public string 标段编号
        {
            get { return 标段编号_; }
            set { if (Equals(标段编号_, value)) return; 标段编号_ = value; RaisePropertyChanged("标段编号"); }
        }private string 标段编号_;

        /// <summary>
        /// 负责人姓名
        /// </summary>
        public string 负责人姓名
        {
            get { return 负责人姓名_; }
            set { if (Equals(负责人姓名_, value)) return; 负责人姓名_ = value; RaisePropertyChanged("负责人姓名"); }
        }private string 负责人姓名_;

        /// <summary>
        /// 负责人身份证号
        /// </summary>
        public string 负责人身份证号
        {
            get { return 负责人身份证号_; }
            set { if (Equals(负责人身份证号_, value)) return; 负责人身份证号_ = value; RaisePropertyChanged("负责人身份证号"); }
        }private string 负责人身份证号_;

        /// <summary>
        /// 负责人证书编号
        /// </summary>
        public string 负责人证书编号
        {
            get { return 负责人证书编号_; }
            set { if (Equals(负责人证书编号_, value)) return; 负责人证书编号_ = value; RaisePropertyChanged("负责人证书编号"); }
        }private string 负责人证书编号_;

        /// <summary>
        /// 负责人证书
        /// </summary>
        public string 负责人证书
        {
            get { return 负责人证书_; }
            set { if (Equals(负责人证书_, value)) return; 负责人证书_ = value; RaisePropertyChanged("负责人证书"); }
        }private string 负责人证书_;

        /// <summary>
        /// 技术标是否暗标
        /// </summary>
        public bool 技术标是否暗标
        {
            get { return 技术标是否暗标_; }
            // Equals boxes both bools and compares their values, so assigning false to a fresh
            // object raises no notification.
            set { if (Equals(技术标是否暗标_, value)) return; 技术标是否暗标_ = value; RaisePropertyChanged("技术标是否暗标"); }
        }
        /// <summary>
        /// Set to false, the bool default; every string field here starts null instead.
        /// </summary>
        private bool 技术标是否暗标_ = false;
    }
}

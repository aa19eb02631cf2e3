/*
 * Holds the elements of a bid guarantee as string properties: reference numbers, the issuing
 * institution and its handler, the bidder-side handler, two amounts and a validity period. Each
 * setter compares the new value ordinally with the stored one and returns early if they are equal;
 * otherwise it assigns the value and then calls RaisePropertyChanged with the property's name. The
 * properties are independent of each other, and all of them start as null.
 */
using System;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 投标保函要素信息
    /// </summary>
    public class 投标保函要素信息 : NotifyModel
    {
        #region 属性

        /// <summary>
        /// The policy number and the guarantee number are held in separate fields. Nothing here
        /// requires either one to be set or links one to the other.
        /// </summary>
        private string _保单号;
        /// <summary>
        /// 保单号
        /// </summary>
        public string 保单号
        {
            get { return _保单号; }
            set
            {
                if (string.Equals(_保单号, value, StringComparison.Ordinal)) return;
                _保单号 = value;
                RaisePropertyChanged("保单号");
            }
        }

        private string _保函号;
        /// <summary>
        /// 保函号
        /// </summary>
        public string 保函号
        {
            get { return _保函号; }
            set
            {
                if (string.Equals(_保函号, value, StringComparison.Ordinal)) return;
                _保函号 = value;
                RaisePropertyChanged("保函号");
            }
        }

        private string _出函机构;
        /// <summary>
        /// 出函机构
        /// </summary>
        public string 出函机构
        {
            get { return _出函机构; }
            set
            {
                if (string.Equals(_出函机构, value, StringComparison.Ordinal)) return;
                _出函机构 = value;
                RaisePropertyChanged("出函机构");
            }
        }

        private string _出函机构经办人;
        /// <summary>
        /// 出函机构经办人
        /// </summary>
        public string 出函机构经办人
        {
            get { return _出函机构经办人; }
            set
            {
                // The issuer's handler and 经办人姓名 further down are distinct properties, so setting
                // one never fills in the other or raises a notification for it.
                if (string.Equals(_出函机构经办人, value, StringComparison.Ordinal)) return;
                _出函机构经办人 = value;
                RaisePropertyChanged("出函机构经办人");
            }
        }

        private string _出函机构经办人联系电话;
        /// <summary>
        /// 出函机构经办人联系电话
        /// </summary>
        public string 出函机构经办人联系电话
        {
            get { return _出函机构经办人联系电话; }
            set
            {
                if (string.Equals(_出函机构经办人联系电话, value, StringComparison.Ordinal)) return;
                _出函机构经办人联系电话 = value;
                RaisePropertyChanged("出函机构经办人联系电话");
            }
        }

        private string _经办人姓名;
        /// <summary>
        /// 经办人姓名
        /// </summary>
        public string 经办人姓名
        {
            get { return _经办人姓名; }
            set
            {
                if (string.Equals(_经办人姓名, value, StringComparison.Ordinal)) return;
                _经办人姓名 = value;
                RaisePropertyChanged("经办人姓名");
            }
        }

        private string _经办人电话;
        /// <summary>
        /// 经办人电话
        /// </summary>
        public string 经办人电话
        {
            get { return _经办人电话; }
            set
            {
                if (string.Equals(_经办人电话, value, StringComparison.Ordinal)) return;
                _经办人电话 = value;
                RaisePropertyChanged("经办人电话");
            }
        }

        private string _保函金额;
        /// <summary>
        /// 保函金额
        /// </summary>
        public string 保函金额
        {
            get { return _保函金额; }
            set
            {
                // The amount is text, so "10000" and "10000.00" differ ordinally. Switching
                // between them raises a notification even though both read as the same sum.
                if (string.Equals(_保函金额, value, StringComparison.Ordinal)) return;
                _保函金额 = value;
                RaisePropertyChanged("保函金额");
            }
        }

        private string _保证金金额;
        /// <summary>
        /// 保证金金额
        /// </summary>
        public string 保证金金额
        {
            get { return _保证金金额; }
            set
            {
                // This deposit amount is stored independently of 保函金额, and no comparison or sum
                // between the two is made here.
                if (string.Equals(_保证金金额, value, StringComparison.Ordinal)) return;
                _保证金金额 = value;
                RaisePropertyChanged("保证金金额");
            }
        }

        private string _保函有效期;
        /// <summary>
        /// 保函有效期
        /// </summary>
        public string 保函有效期
        {
            get { return _保函有效期; }
            set
            {
                // The validity period is free text rather than a date or a range, so any form the
                // caller chooses is stored. Only an ordinal difference from the current text
                // triggers the notification.
                if (string.Equals(_保函有效期, value, StringComparison.Ordinal)) return;
                _保函有效期 = value;
                RaisePropertyChanged("保函有效期");
            }
        }
        #endregion
    }
}

/*
 * Holds the editing state of one bill of quantities. It records whether the bid list has been
 * converted, whether its cover page and general statement were imported, the names of the original
 * and converted bid list databases, and the cover, statement and price texts for the bid. Every
 * property wraps a private field: the setter compares the new value with the stored one and
 * returns if they match. Otherwise it stores the value and calls RaisePropertyChanged from
 * NotifyModel with the property's own name. No member reads or checks another, so the values can
 * be set in any order.
 */
using System;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 这个类用于封装一组清单的相关信息，目前主要用于清单相关的编辑。
    /// BQ是Bill Quantities的缩写。
    /// </summary>
    public class BQInfo : NotifyModel
    {
        /// <summary>
        /// c#清单数据库（包含招标信息）转换成json成功后设置，表示不再使用c#清单数据库（c#清单数据库是招标人做标书时弄出来的）。
        /// true表示已转换，以后就不管c#清单数据库包含的内容了。
        /// </summary>
        
        public bool 投标清单是否已转换
        {
            get { return _IsBQ_BidderAlreadyTransformed; }
            set
            {
                // The early return means that assigning the same flag again, for example true
                // twice, raises the change notification only once.
                if (_IsBQ_BidderAlreadyTransformed == value) return;

                _IsBQ_BidderAlreadyTransformed = value;
                // The name is passed as a string literal, so renaming the property means changing
                // this string too. Otherwise the notification carries a name that matches no
                // property.
                RaisePropertyChanged("投标清单是否已转换");
            }
        }

        /// <summary>
        /// 获取生成并记录原投标BQ数据库名称(考虑到可能需要恢复招标文件中的信息)。
        /// </summary>
        public string 原投标清单数据库名称
        {
            get { return _BQ_BidderDbName_Org; }
            set
            {
                // Ordinal comparison is exact and case-sensitive, and null does not equal an empty
                // string. Going from null to "" counts as a change and raises a notification,
                // while assigning "Db1" when "Db1" is already stored does nothing.
                if (string.Equals(_BQ_BidderDbName_Org, value, StringComparison.Ordinal)) return;

                _BQ_BidderDbName_Org = value;
                RaisePropertyChanged("原投标清单数据库名称");
            }
        }

        /// <summary>
        /// 获取生成并记录转换后投标BQ数据库名称。
        /// </summary>
        public string 投标清单数据库名称
        {
            get { return _BQ_BidderDbName; }
            set
            {
                if (string.Equals(_BQ_BidderDbName, value, StringComparison.Ordinal)) return;

                _BQ_BidderDbName = value;
                RaisePropertyChanged("投标清单数据库名称");
            }
        }


        /// <summary>
        /// Records whether the bid list cover page has been imported. The class never sets this
        /// itself; it only stores what callers assign, and it starts as false.
        /// </summary>
        public bool 投标清单扉页是否已导入
        {
            get { return _IsBQ_BidderDocCoverImported; }
            set
            {
                if (_IsBQ_BidderDocCoverImported == value) return;

                _IsBQ_BidderDocCoverImported = value;
                RaisePropertyChanged("投标清单扉页是否已导入");
            }
        }

        /// <summary>
        /// This flag tracks the general statement and also stays false until a caller sets it. It
        /// is independent of the cover-page flag, so either one can be true alone.
        /// </summary>
        public bool 投标清单总说明是否已导入
        {
            get { return _IsBQ_GeneralStatementsImported; }
            set
            {
                if (_IsBQ_GeneralStatementsImported == value) return;

                _IsBQ_GeneralStatementsImported = value;
                RaisePropertyChanged("投标清单总说明是否已导入");
            }
        }




        /// <summary>
        /// The _BAK pair keeps a separate copy of the project name and number. Nothing here links
        /// them to other properties, so callers must keep them in step with the current project
        /// values.
        /// </summary>
        public string 项目名称_BAK
        {
            get { return _ProjectName_BAK; }
            set
            {
                if (string.Equals(_ProjectName_BAK, value, StringComparison.Ordinal)) return;

                _ProjectName_BAK = value;
                RaisePropertyChanged("项目名称_BAK");
            }
        }

        public string 项目编号_BAK
        {
            get { return _ProjectCode_BAK; }
            set
            {
                if (string.Equals(_ProjectCode_BAK, value, StringComparison.Ordinal)) return;

                _ProjectCode_BAK = value;
                RaisePropertyChanged("项目编号_BAK");
            }
        }
        /// <summary>
        /// Holds the tender-side statement text. It is kept apart from 投标总说明内容 further down, so
        /// both texts can be held at once.
        /// </summary>
        public string 招标总说明内容
        {
            get { return _TenderProjectDescription; }
            set
            {
                if (string.Equals(_TenderProjectDescription, value, StringComparison.Ordinal)) return;

                _TenderProjectDescription = value;
                RaisePropertyChanged("招标总说明内容");
            }
        }
        public string 清单标段名称
        {
            get { return _QDBDName; }
            set
            {
                if (string.Equals(_QDBDName, value, StringComparison.Ordinal)) return;

                _QDBDName = value;
                RaisePropertyChanged("清单标段名称");
            }
        }
        public string 清单招标人名称
        {
            get { return _QDTenderName; }
            set
            {
                if (string.Equals(_QDTenderName, value, StringComparison.Ordinal)) return;

                _QDTenderName = value;
                RaisePropertyChanged("清单招标人名称");
            }
        }
        public string 清单投标人
        {
            get { return _TenderName; }
            set
            {
                if (string.Equals(_TenderName, value, StringComparison.Ordinal)) return;

                _TenderName = value;
                RaisePropertyChanged("清单投标人");
            }
        }
        /// <summary>
        /// Dates are stored as text, so whatever format a caller supplies is kept unchanged.
        /// </summary>
        public string 清单封面编制日期
        {
            get { return _QDFillinDate; }
            set
            {
                if (string.Equals(_QDFillinDate, value, StringComparison.Ordinal)) return;

                _QDFillinDate = value;
                RaisePropertyChanged("清单封面编制日期");
            }
        }
        public string 投标总说明内容
        {
            get { return _BidDescription; }
            set
            {
                if (string.Equals(_BidDescription, value, StringComparison.Ordinal)) return;

                _BidDescription = value;
                RaisePropertyChanged("投标总说明内容");
            }
        }
        /// <summary>
        /// From here on, amounts such as the total price, fees, tax and provisional sums are stored
        /// as plain strings. No parsing, rounding or range check happens. Because comparison is
        /// ordinal, "100" and "100.00" count as different values, and assigning one after the other
        /// raises a notification.
        /// </summary>
        public string 投标总价
        {
            get { return _TotalPrice; }
            set
            {
                if (string.Equals(_TotalPrice, value, StringComparison.Ordinal)) return;

                _TotalPrice = value;
                RaisePropertyChanged("投标总价");
            }
        }
        public string 投标人法定代表人或其授权人
        {
            get { return _BidderLegalRepresentativeOrAgent; }
            set
            {
                if (string.Equals(_BidderLegalRepresentativeOrAgent, value, StringComparison.Ordinal)) return;

                _BidderLegalRepresentativeOrAgent = value;
                RaisePropertyChanged("投标人法定代表人或其授权人");
            }
        }
        public string 投标编制人
        {
            get { return _TenderDocPreparerName; }
            set
            {
                if (string.Equals(_TenderDocPreparerName, value, StringComparison.Ordinal)) return;

                _TenderDocPreparerName = value;
                RaisePropertyChanged("投标编制人");
            }
        }
        /// <summary>
        /// Holds the price left after deducting regulatory fees, tax and the safety and
        /// civilization charges. It is not computed from 规费, 税金 or 安全施工费及文明施工和环境保护费, so whoever
        /// sets these four values must keep them consistent.
        /// </summary>
        public string 扣除_规费税金安全施工费文明施工和环境保护费_后的报价
        {
            get { return _DeductRegulationsWorkSafetyCivilizationPrice; }
            set
            {
                if (string.Equals(_DeductRegulationsWorkSafetyCivilizationPrice, value, StringComparison.Ordinal)) return;

                _DeductRegulationsWorkSafetyCivilizationPrice = value;
                RaisePropertyChanged("扣除_规费税金安全施工费文明施工和环境保护费_后的报价");
            }
        }

        public string 规费
        {
            get { return _RegulationsPrice; }
            set
            {
                if (string.Equals(_RegulationsPrice, value, StringComparison.Ordinal)) return;

                _RegulationsPrice = value;
                RaisePropertyChanged("规费");
            }
        }
        public string 税金
        {
            get { return _TaxPrice; }
            set
            {
                if (string.Equals(_TaxPrice, value, StringComparison.Ordinal)) return;

                _TaxPrice = value;
                RaisePropertyChanged("税金");
            }
        }
        public string 安全施工费及文明施工和环境保护费
        {
            get { return _SafetyPrice; }
            set
            {
                if (string.Equals(_SafetyPrice, value, StringComparison.Ordinal)) return;

                _SafetyPrice = value;
                RaisePropertyChanged("安全施工费及文明施工和环境保护费");
            }
        }
        public string 暂列金额
        {
            get { return _ProvisionalPrice; }
            set
            {
                if (string.Equals(_ProvisionalPrice, value, StringComparison.Ordinal)) return;

                _ProvisionalPrice = value;
                RaisePropertyChanged("暂列金额");
            }
        }
        public string 专业工程暂估价
        {
            get { return _SpecialtyPrice; }
            set
            {
                if (string.Equals(_SpecialtyPrice, value, StringComparison.Ordinal)) return;

                _SpecialtyPrice = value;
                RaisePropertyChanged("专业工程暂估价");
            }
        }
        public string 投标清单编制日期
        {
            get { return _BidFillinDate; }
            set
            {
                if (string.Equals(_BidFillinDate, value, StringComparison.Ordinal)) return;

                _BidFillinDate = value;
                RaisePropertyChanged("投标清单编制日期");
            }
        }
        /// <summary>
        /// The three flags start as false, so a new instance reads as not converted and nothing
        /// imported.
        /// </summary>
        private bool _IsBQ_BidderAlreadyTransformed = false;
        private bool _IsBQ_BidderDocCoverImported = false;
        private bool _IsBQ_GeneralStatementsImported = false;
        /// <summary>
        /// The string fields have no initializer and start as null, so callers that read them must
        /// allow for null.
        /// </summary>
        private string _BQ_BidderDbName_Org;
        private string _BQ_BidderDbName;
        private string _ProjectName_BAK;
        private string _ProjectCode_BAK;
        private string _TenderProjectDescription;
        private string _QDBDName;
        private string _QDTenderName;
        private string _TenderName;
        private string _QDFillinDate;
        private string _BidDescription;
        private string _TotalPrice;
        private string _BidderLegalRepresentativeOrAgent;
        private string _TenderDocPreparerName;
        private string _DeductRegulationsWorkSafetyCivilizationPrice;
        private string _RegulationsPrice;
        private string _TaxPrice;
        private string _SafetyPrice;
        private string _ProvisionalPrice;
        private string _SpecialtyPrice;
        private string _BidFillinDate;
    }
}

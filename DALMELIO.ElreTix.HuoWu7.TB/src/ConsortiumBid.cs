/*
 * Defines two change-notifying data models for a bid: ConsortiumBid holds one member unit of a
 * consortium, and BidderInfo holds the bidder's basic information, the consortium name and a
 * collection of ConsortiumBid rows in 联合体列表. Every property keeps its value in a private field,
 * and its setter returns early when the new value equals the stored one, so RaisePropertyChanged
 * is called only on a real change. Strings are compared ordinally, while bools and the collection
 * are compared with == or Equals. No property validates, parses or derives one value from another,
 * and flags such as 企业库是否已同步, RowEdit and 是否手动修改过联合体名称 are only stored and announced.
 */
using System;
using System.Collections.ObjectModel;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    ///     联合体
    /// </summary>
    public class ConsortiumBid : NotifyDataRow
    {
        /// <summary>
        /// Backing field that starts null, so the first assignment of any non-null value, even an
        /// empty string, raises a change notification.
        /// </summary>
        private string _unitName;
        /// <summary>
        /// The attributes carry the empty-value message and the 200-character limit as metadata.
        /// The setter below checks neither, so an empty or longer name is still stored and
        /// announced.
        /// </summary>
        [Required(ErrorMsg = "不能为空，请读取")]
        [MaxLength(200)]
        public string 单位名称
        {
            get => _unitName;
            set
            {
                // Ordinal comparison is case-sensitive and culture-insensitive. Changing "abc" to
                // "ABC" counts as a change and notifies, while "abc" to "abc" or null to null
                // returns here without an event. Null and "" are different values, so null to ""
                // notifies.
                if (string.Equals(_unitName, value, StringComparison.Ordinal)) return;
                _unitName = value;
                // The name string is written out by hand and must stay identical to the property
                // name. Nothing ties the two together if one of them is renamed.
                RaisePropertyChanged("单位名称");
            }
        }

        /// <summary>
        /// Free text with no fixed set of values, so any string, including null, is accepted.
        /// </summary>
        private string _role;
        public string 角色
        {
            get => _role;
            set
            {
                if (string.Equals(_role, value, StringComparison.Ordinal)) return;
                _role = value;
                RaisePropertyChanged("角色");
            }
        }

        /// <summary>
        /// Serial number of the authorization lock, stored as given with no format check.
        /// </summary>
        private string _lockSerialNumber;
        /// <summary>
        /// 所用授权锁的序列号
        /// </summary>
        public string 锁序列号
        {
            get => _lockSerialNumber;
            set
            {
                if (string.Equals(_lockSerialNumber, value, StringComparison.Ordinal)) return;
                _lockSerialNumber = value;
                RaisePropertyChanged("锁序列号");
            }
        }

        /// <summary>
        /// 该单位是否从企业库中同步，是为true，否为false
        /// </summary>
        public bool 企业库是否已同步
        {
            get => _isCompanySynced;
            set
            {
                // Bool comparison, so assigning the current value again (for example false while
                // already false) raises nothing.
                if (_isCompanySynced == value) return;
                _isCompanySynced = value;
                RaisePropertyChanged("企业库是否已同步");
            }
        }

        /// <summary>
        /// Declared after its property and without an initializer, so a new member row starts as
        /// not synced (false).
        /// </summary>
        private bool _isCompanySynced;

        /// <summary>
        /// 允许修改删除行（默认为true. 只有在该联合体投标人是从企业库获取的时候才为false）。 
        /// 只有从企业库获取才会拿到状态，无法修改删除；如果是手填的联合体投标人，是可以修改，要用户自行决定是否有修改。
        /// </summary>
        public bool RowDelete {
            get => _rowDelete;
            set
            {
                if (_rowDelete == value) return;
                _rowDelete = value;
                RaisePropertyChanged("RowDelete");
            }
        }
        /// <summary>
        /// The initializer runs at construction even though the field is declared below the
        /// property, so new rows start deletable. Only an explicit assignment of false changes
        /// that, and this class never sets it from 企业库是否已同步 itself.
        /// </summary>
        private bool _rowDelete = true;

        /// <summary>
        /// 允许编辑行（默认为true，只有在该联合体投标人是从企业库获取的时候才为false）
        /// </summary>
        public bool RowEdit
        {
            get => _rowEdit;
            set
            {
                if (_rowEdit == value) return;
                _rowEdit = value;
                RaisePropertyChanged("RowEdit");
            }
        }
        /// <summary>
        /// Also defaults to true. It is independent of _rowDelete, so a row can be editable but not
        /// deletable, or the reverse.
        /// </summary>
        private bool _rowEdit = true;

    }

    /// <summary>
    /// 投标--基本信息
    /// </summary>
    public class BidderInfo : NotifyModel
    {
        /// <summary>
        /// Held as a string rather than a bool, so whatever text the caller uses for yes or no is
        /// stored as given. It is not linked to whether 联合体列表 has any entries.
        /// </summary>
        private string _isConsortiumBid;
        public string 是否联合体投标
        {
            get => _isConsortiumBid;
            set
            {
                if (string.Equals(_isConsortiumBid, value, StringComparison.Ordinal)) return;
                _isConsortiumBid = value;
                RaisePropertyChanged("是否联合体投标");
            }
        }

        /// <summary>
        /// Section identifier kept as a string. No GUID format is checked, so any text is accepted.
        /// </summary>
        private string _sectionGuid;
        public string 标段GUID
        {
            get => _sectionGuid;
            set
            {
                if (string.Equals(_sectionGuid, value, StringComparison.Ordinal)) return;
                _sectionGuid = value;
                RaisePropertyChanged("标段GUID");
            }
        }

        private string _sectionName;
        public string 标段名称
        {
            get => _sectionName;
            set
            {
                if (string.Equals(_sectionName, value, StringComparison.Ordinal)) return;
                _sectionName = value;
                RaisePropertyChanged("标段名称");
            }
        }

        private string _sectionCode;

        public string 标段编号
        {
            get => _sectionCode;
            set
            {
                if (string.Equals(_sectionCode, value, StringComparison.Ordinal)) return;
                _sectionCode = value;
                RaisePropertyChanged("标段编号");
            }
        }

        private string _bidderName;
        public string 投标单位名称
        {
            get => _bidderName;
            set
            {
                if (string.Equals(_bidderName, value, StringComparison.Ordinal)) return;
                _bidderName = value;
                RaisePropertyChanged("投标单位名称");
            }
        }

        /// <summary>
        /// The bidder's own lock serial, kept apart from each member's 锁序列号 in ConsortiumBid.
        /// </summary>
        private string _bidderLockSerial;
        public string 投标单位锁序列号
        {
            get => _bidderLockSerial;
            set
            {
                if (string.Equals(_bidderLockSerial, value, StringComparison.Ordinal)) return;
                _bidderLockSerial = value;
                RaisePropertyChanged("投标单位锁序列号");
            }
        }

        /// <summary>
        /// 该企业是否从企业库同步过来基础数据
        /// </summary>
        public bool 企业库是否已同步
        {
            get => _isCompanySynced;
            set
            {
                if (_isCompanySynced == value) return;
                _isCompanySynced = value;
                RaisePropertyChanged("企业库是否已同步");
            }
        }
        /// <summary>
        /// This flag is separate from ConsortiumBid.企业库是否已同步: it describes the bidder, while each
        /// member row keeps its own flag. The explicit false is the same as the default.
        /// </summary>
        private bool _isCompanySynced = false;

        /// <summary>
        /// 联合体名称
        /// </summary>
        public string 联合体名称
        {
            get => _consortiumName;
            set
            {
                if (string.Equals(_consortiumName, value, StringComparison.Ordinal)) return;
                _consortiumName = value;
                RaisePropertyChanged("联合体名称");
            }
        }
        /// <summary>
        /// Not computed here from the bidder or member names. It changes only when assigned,
        /// whatever 是否手动修改过联合体名称 holds.
        /// </summary>
        private string _consortiumName;

        /// <summary>
        /// 联合体列表
        /// </summary>
        public ObservableCollection<ConsortiumBid> 联合体列表
        {
            get => _consortiumList;
            set
            {
                // For ObservableCollection, Equals(object, object) falls back to reference
                // equality. Assigning a different collection that holds the same rows still
                // notifies, while assigning the same instance does not. Adding or removing rows
                // raises the collection's own change events, not 联合体列表.
                if (Equals(_consortiumList, value)) return;
                _consortiumList = value;
                RaisePropertyChanged("联合体列表");
            }
        }
        /// <summary>
        /// Starts null and nothing here creates a collection, so one must be assigned before
        /// members can be added.
        /// </summary>
        private ObservableCollection<ConsortiumBid> _consortiumList;

        /// <summary>
        /// 手动修改了联合体名称，则false,不再自动生成联合体名称。
        /// 清空联合体名称, 则 true, 再次开启自动以联合体名称+投标人名称命名联合体。 
        /// 单位名称从企业库中获取时，都需要自动生成联合体名称
        /// </summary>
        public bool 是否手动修改过联合体名称
        {
            get => _consortiumNameEditedManually;
            set
            {
                if (_consortiumNameEditedManually == value) return;
                _consortiumNameEditedManually = value;
                RaisePropertyChanged("是否手动修改过联合体名称");
            }
        }

        /// <summary>
        /// This flag and 联合体名称 are stored separately, so setting either one leaves the other
        /// unchanged. Following the rule in the summary means reading this flag and assigning the
        /// name explicitly.
        /// </summary>
        private bool _consortiumNameEditedManually;

        /// <summary>
        /// 负责人姓名
        /// </summary>
        public string 负责人姓名
        {
            get => _managerName;
            set
            {
                if (string.Equals(_managerName, value, StringComparison.Ordinal)) return;
                _managerName = value;
                RaisePropertyChanged("负责人姓名");
            }
        }

        private string _managerName;

        /// <summary>
        /// 负责人身份证号
        /// </summary>
        public string 负责人身份证号
        {
            get => _managerIdNumber;
            set
            {
                if (string.Equals(_managerIdNumber, value, StringComparison.Ordinal)) return;
                _managerIdNumber = value;
                RaisePropertyChanged("负责人身份证号");
            }
        }

        /// <summary>
        /// Stored as plain text, with no length or check-digit validation of the ID number.
        /// </summary>
        private string _managerIdNumber;

        /// <summary>
        /// 负责人证书编号
        /// </summary>
        public string 负责人证书编号
        {
            get => _managerCertificateNumber;
            set
            {
                if (string.Equals(_managerCertificateNumber, value, StringComparison.Ordinal)) return;
                _managerCertificateNumber = value;
                RaisePropertyChanged("负责人证书编号");
            }
        }

        private string _managerCertificateNumber;

        /// <summary>
        ///     技术标是否进行了暗标设置
        /// </summary>
        public bool 技术标是否暗标
        {
            get => _isTechnicalBidAnonymous;
            set
            {
                if (_isTechnicalBidAnonymous == value) return;
                _isTechnicalBidAnonymous = value;
                RaisePropertyChanged("技术标是否暗标");
            }
        }

        /// <summary>
        /// Defaults to false, so the technical bid counts as not anonymous until this is set.
        /// </summary>
        private bool _isTechnicalBidAnonymous;


        #region 基础信息
        /// <summary>
        ///  法人代表或授权委托人
        /// </summary>
        public string 法人代表或授权委托人
        {
            get => _legalOrAuthorizedRepresentative;
            set
            {
                if (string.Equals(_legalOrAuthorizedRepresentative, value, StringComparison.Ordinal)) return;
                _legalOrAuthorizedRepresentative = value;
                RaisePropertyChanged("法人代表或授权委托人");
            }
        }
        private string _legalOrAuthorizedRepresentative;

        /// <summary>
        ///  投标人基础信息中的联系人手机
        /// </summary>
        public string 投标人手机号码
        {
            get => _bidderMobile;
            set
            {
                if (string.Equals(_bidderMobile, value, StringComparison.Ordinal)) return;
                _bidderMobile = value;
                RaisePropertyChanged("投标人手机号码");
            }
        }
        /// <summary>
        /// A string keeps leading zeros or a plus sign as typed. The number's format is not
        /// checked.
        /// </summary>
        private string _bidderMobile;
        #endregion


        #region 法定代表人授权书

        /// <summary>
        ///  投标/备份封面日期
        /// </summary>
        public string 投标封面日期
        {
            get => _coverDate;
            set
            {
                if (string.Equals(_coverDate, value, StringComparison.Ordinal)) return;
                _coverDate = value;
                RaisePropertyChanged("投标封面日期");
            }
        }
        /// <summary>
        /// Dates in this region are strings, not DateTime values. They are stored exactly as given,
        /// so their format is whatever the caller writes.
        /// </summary>
        private string _coverDate;

        /// <summary>
        ///  投标备份文件封面日期
        /// </summary>
        public string 投标备份文件封面日期
        {
            get => _backupCoverDate;
            set
            {
                if (string.Equals(_backupCoverDate, value, StringComparison.Ordinal)) return;
                _backupCoverDate = value;
                RaisePropertyChanged("投标备份文件封面日期");
            }
        }
        /// <summary>
        /// Independent of 投标封面日期, even though that field's summary also mentions the backup cover.
        /// Setting one does not update the other.
        /// </summary>
        private string _backupCoverDate;

        /// <summary>
        ///  其他文件及CA锁封面日期
        /// </summary>
        public string 其他文件及CA锁封面日期
        {
            get => _otherFilesCoverDate;
            set
            {
                if (string.Equals(_otherFilesCoverDate, value, StringComparison.Ordinal)) return;
                _otherFilesCoverDate = value;
                RaisePropertyChanged("其他文件及CA锁封面日期");
            }
        }
        private string _otherFilesCoverDate;

        /// <summary>
        ///  法定代表人授权书日期
        /// </summary>
        public string 法定代表人日期
        {
            get => _legalRepresentativeDate;
            set
            {
                if (string.Equals(_legalRepresentativeDate, value, StringComparison.Ordinal)) return;
                _legalRepresentativeDate = value;
                RaisePropertyChanged("法定代表人日期");
            }
        }
        private string _legalRepresentativeDate;
        #endregion

        #region 投标人身份证明书
        /// <summary>
        ///  投标单位性质
        /// </summary>
        public string 单位性质
        {
            get => _unitNature;
            set
            {
                if (string.Equals(_unitNature, value, StringComparison.Ordinal)) return;
                _unitNature = value;
                RaisePropertyChanged("单位性质");
            }
        }
        private string _unitNature;

        /// <summary>
        ///  投标单位地址
        /// </summary>
        public string 投标单位地址
        {
            get => _bidderAddress;
            set
            {
                if (string.Equals(_bidderAddress, value, StringComparison.Ordinal)) return;
                _bidderAddress = value;
                RaisePropertyChanged("投标单位地址");
            }
        }
        private string _bidderAddress;

        /// <summary>
        ///  投标单位经营期限
        /// </summary>
        public string 投标单位经营期限
        {
            get => _businessTerm;
            set
            {
                if (string.Equals(_businessTerm, value, StringComparison.Ordinal)) return;
                _businessTerm = value;
                RaisePropertyChanged("投标单位经营期限");
            }
        }
        private string _businessTerm;

        /// <summary>
        ///  法定代表人身份证号码
        /// </summary>
        public string 法定代表人身份证号码
        {
            get => _legalRepresentativeIdNumber;
            set
            {
                if (string.Equals(_legalRepresentativeIdNumber, value, StringComparison.Ordinal)) return;
                _legalRepresentativeIdNumber = value;
                RaisePropertyChanged("法定代表人身份证号码");
            }
        }
        private string _legalRepresentativeIdNumber;

        /// <summary>
        ///  法定代表人姓名
        /// </summary>
        public string 法定代表人姓名
        {
            get => _legalRepresentativeName;
            set
            {
                if (string.Equals(_legalRepresentativeName, value, StringComparison.Ordinal)) return;
                _legalRepresentativeName = value;
                RaisePropertyChanged("法定代表人姓名");
            }
        }
        private string _legalRepresentativeName;

        /// <summary>
        ///  法定代表人性别
        /// </summary>
        public string 法定代表人性别
        {
            get => _legalRepresentativeGender;
            set
            {
                if (string.Equals(_legalRepresentativeGender, value, StringComparison.Ordinal)) return;
                _legalRepresentativeGender = value;
                RaisePropertyChanged("法定代表人性别");
            }
        }
        private string _legalRepresentativeGender;

        /// <summary>
        ///  法定代表人年龄
        /// </summary>
        public string 法定代表人年龄
        {
            get => _legalRepresentativeAge;
            set
            {
                if (string.Equals(_legalRepresentativeAge, value, StringComparison.Ordinal)) return;
                _legalRepresentativeAge = value;
                RaisePropertyChanged("法定代表人年龄");
            }
        }
        /// <summary>
        /// Age is kept as a string, so neither a number nor a range is enforced. For example, "35"
        /// and "35 years" are both accepted and are different values.
        /// </summary>
        private string _legalRepresentativeAge;

        /// <summary>
        ///  法定代表人职务
        /// </summary>
        public string 法定代表人职务
        {
            get => _legalRepresentativeTitle;
            set
            {
                if (string.Equals(_legalRepresentativeTitle, value, StringComparison.Ordinal)) return;
                _legalRepresentativeTitle = value;
                RaisePropertyChanged("法定代表人职务");
            }
        }
        private string _legalRepresentativeTitle;
        #endregion

        #region 投标函


        /// <summary>
        ///  项目名称--投标函要填写的项目名称
        /// </summary>
        public string 项目名称
        {
            get => _projectName;
            set
            {
                if (string.Equals(_projectName, value, StringComparison.Ordinal)) return;
                _projectName = value;
                RaisePropertyChanged("项目名称");
            }
        }
        /// <summary>
        /// Distinct from 标段名称: this is the project name written into the bid letter, and neither
        /// value is filled from the other.
        /// </summary>
        private string _projectName;

        /// <summary>
        ///  投标总价
        /// </summary>
        public string 投标总价
        {
            get => _totalBidPrice;
            set
            {
                if (string.Equals(_totalBidPrice, value, StringComparison.Ordinal)) return;
                _totalBidPrice = value;
                RaisePropertyChanged("投标总价");
            }
        }
        /// <summary>
        /// The total price is text, so no parsing, rounding or sign check happens here. "1,000.00"
        /// and "1000" are different ordinal values, and changing one to the other notifies.
        /// </summary>
        private string _totalBidPrice;

        /// <summary>
        ///  工期
        /// </summary>
        public string 工期
        {
            get => _duration;
            set
            {
                if (string.Equals(_duration, value, StringComparison.Ordinal)) return;
                _duration = value;
                RaisePropertyChanged("工期");
            }
        }
        /// <summary>
        /// Duration as free text, with no separate unit field.
        /// </summary>
        private string _duration;

        /// <summary>
        ///  项目负责人--投标函中要填写的项目负责人
        /// </summary>
        public string 项目负责人
        {
            get => _projectManager;
            set
            {
                if (string.Equals(_projectManager, value, StringComparison.Ordinal)) return;
                _projectManager = value;
                RaisePropertyChanged("项目负责人");
            }
        }
        /// <summary>
        /// Separate from 负责人姓名, and the class never copies one into the other.
        /// </summary>
        private string _projectManager;

        /// <summary>
        ///  质量标准
        /// </summary>
        public string 质量标准
        {
            get => _qualityStandard;
            set
            {
                if (string.Equals(_qualityStandard, value, StringComparison.Ordinal)) return;
                _qualityStandard = value;
                RaisePropertyChanged("质量标准");
            }
        }
        private string _qualityStandard;

        /// <summary>
        ///  设备产品的品牌
        /// </summary>
        public string 设备产品的品牌
        {
            get => _equipmentBrand;
            set
            {
                if (string.Equals(_equipmentBrand, value, StringComparison.Ordinal)) return;
                _equipmentBrand = value;
                RaisePropertyChanged("设备产品的品牌");
            }
        }
        private string _equipmentBrand;

        /// <summary>
        ///  项目质量保修期
        /// </summary>
        public string 项目质量保修期
        {
            get => _warrantyPeriod;
            set
            {
                if (string.Equals(_warrantyPeriod, value, StringComparison.Ordinal)) return;
                _warrantyPeriod = value;
                RaisePropertyChanged("项目质量保修期");
            }
        }
        private string _warrantyPeriod;

        /// <summary>
        ///  投标函其他补充说明
        /// </summary>
        public string 投标函其他补充说明
        {
            get => _bidLetterRemarks;
            set
            {
                if (string.Equals(_bidLetterRemarks, value, StringComparison.Ordinal)) return;
                _bidLetterRemarks = value;
                RaisePropertyChanged("投标函其他补充说明");
            }
        }
        /// <summary>
        /// No length limit is declared here, unlike the MaxLength(200) on 单位名称, so long remarks are
        /// stored whole.
        /// </summary>
        private string _bidLetterRemarks;

        /// <summary>
        ///  投标函编制日期
        /// </summary>
        public string 投标函编制日期
        {
            get => _bidLetterDate;
            set
            {
                if (string.Equals(_bidLetterDate, value, StringComparison.Ordinal)) return;
                _bidLetterDate = value;
                RaisePropertyChanged("投标函编制日期");
            }
        }
        /// <summary>
        /// Last field of the bid-letter group. Like the other dates, it is a plain string and is
        /// not kept in step with the cover or authorization dates.
        /// </summary>
        private string _bidLetterDate;
        #endregion
    }
}

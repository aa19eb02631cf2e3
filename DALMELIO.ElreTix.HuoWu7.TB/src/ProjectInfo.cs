/*
 * Two change-notifying models describe a tender project. ProjectInfo holds the project name and
 * number, the tender and review modes, the evaluation method, the joint-bid and maximum-price
 * settings, and the names of the tenderer and agent. ProjectInfoEx holds the deposit settings, the
 * project GUID and creation time, the tenderer's encryption public key, the tender document GUID
 * and the count of answer rounds. Both use the same setter pattern: compare with the stored value,
 * return on a match, otherwise store and call RaisePropertyChanged with the property name. Neither
 * class refers to the other, and no property depends on another.
 */
using System;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    public class ProjectInfo : NotifyModel
    {
        /// <summary>
        /// Although it is named as a yes/no question, this value is a string and accepts any text.
        /// By contrast, 是否有清单 below is a bool.
        /// </summary>
        public string 是否包含技术标
        {
            get { return _IsHaveTechnicalBidDoc; }
            set
            {
                if (string.Equals(_IsHaveTechnicalBidDoc, value, StringComparison.Ordinal)) return;

                _IsHaveTechnicalBidDoc = value;
                RaisePropertyChanged("是否包含技术标");
            }
        }

        public string 项目名称
        {
            get { return _ProjectName; }
            set
            {
                if (string.Equals(_ProjectName, value, StringComparison.Ordinal)) return;

                _ProjectName = value;
                RaisePropertyChanged("项目名称");
            }
        }

        public string 项目编号
        {
            get { return _ProjectCode; }
            set
            {
                if (string.Equals(_ProjectCode, value, StringComparison.Ordinal)) return;

                _ProjectCode = value;
                RaisePropertyChanged("项目编号");
            }
        }

        /// <summary>
        /// Several fields start with preset text. A new ProjectInfo therefore already reports the
        /// tender mode, review mode, evaluation method, joint-bid answer, how the winner is
        /// confirmed and the maximum-price setting before any setter runs.
        /// </summary>
        public string 招标方式
        {
            get { return _TenderMode; }
            set
            {
                if (string.Equals(_TenderMode, value, StringComparison.Ordinal)) return;

                _TenderMode = value;
                RaisePropertyChanged("招标方式");
            }
        }

        public string 资审方式
        {
            get { return _ReviewWay; }
            set
            {
                if (string.Equals(_ReviewWay, value, StringComparison.Ordinal)) return;

                _ReviewWay = value;
                RaisePropertyChanged("资审方式");
            }
        }

        /// <summary>
        /// 评标办法类型 and 评标办法 start with the same text but are stored separately, and setting one does
        /// not change the other.
        /// </summary>
        public string 评标办法类型
        {
            get { return _BidEvaluatingWayType; }
            set
            {
                if (string.Equals(_BidEvaluatingWayType, value, StringComparison.Ordinal)) return;

                _BidEvaluatingWayType = value;
                RaisePropertyChanged("评标办法类型");
            }
        }

        public string 评标办法
        {
            get { return _BidEvaluatingWay; }
            set
            {
                if (string.Equals(_BidEvaluatingWay, value, StringComparison.Ordinal)) return;

                _BidEvaluatingWay = value;
                RaisePropertyChanged("评标办法");
            }
        }

        public string 是否接受联合体投标
        {
            get { return _IsAcceptJointBid; }
            set
            {
                if (string.Equals(_IsAcceptJointBid, value, StringComparison.Ordinal)) return;

                _IsAcceptJointBid = value;
                RaisePropertyChanged("是否接受联合体投标");
            }
        }

        public string 确定中标人方式
        {
            get { return _KindOfConfirmingBidder; }
            set
            {
                if (string.Equals(_KindOfConfirmingBidder, value, StringComparison.Ordinal)) return;

                _KindOfConfirmingBidder = value;
                RaisePropertyChanged("确定中标人方式");
            }
        }

        /// <summary>
        /// Starts as false, so a new project reads as having no bill of quantities until a caller
        /// sets it.
        /// </summary>
        public bool 是否有清单
        {
            get { return _IsHaveQDPackage; }
            set
            {
                if (_IsHaveQDPackage == value) return;

                _IsHaveQDPackage = value;
                RaisePropertyChanged("是否有清单");
            }
        }

        public string 设置最高投标限价
        {
            get { return _SetMaxBidQuote; }
            set
            {
                if (string.Equals(_SetMaxBidQuote, value, StringComparison.Ordinal)) return;

                _SetMaxBidQuote = value;
                RaisePropertyChanged("设置最高投标限价");
            }
        }
        /// <summary>
        /// Holds a day count as a string. No numeric parsing or range check takes place, so an
        /// empty or non-numeric value is stored exactly as given.
        /// </summary>
        public string 最高投标限价提前发布天数
        {
            get { return _MaxBidQuoteInAdvancePubishDays; }
            set
            {
                if (string.Equals(_MaxBidQuoteInAdvancePubishDays, value, StringComparison.Ordinal)) return;

                _MaxBidQuoteInAdvancePubishDays = value;
                RaisePropertyChanged("最高投标限价提前发布天数");
            }
        }

        public string 招标人名称
        {
            get { return _TenderCompanyName; }
            set
            {
                if (string.Equals(_TenderCompanyName, value, StringComparison.Ordinal)) return;

                _TenderCompanyName = value;
                RaisePropertyChanged("招标人名称");
            }
        }

        public string 招标代理名称
        {
            get { return _AgentName; }
            set
            {
                if (string.Equals(_AgentName, value, StringComparison.Ordinal)) return;

                _AgentName = value;
                RaisePropertyChanged("招标代理名称");
            }
        }


        /// <summary>
        /// Setting a property to its preset text for the first time raises no notification, because
        /// the early return sees an equal value.
        /// </summary>
        private string _TenderMode = "公开招标";
        private string _ReviewWay = "资格后审";
        private string _BidEvaluatingWayType = "综合评估法";
        private string _BidEvaluatingWay = "综合评估法";
        private string _IsAcceptJointBid = "否";
        private string _KindOfConfirmingBidder = "确定中标候选人";
        private bool _IsHaveQDPackage;
        private string _SetMaxBidQuote = "有，随招标文件一起发布";
        /// <summary>
        /// These fields have no initializer and start as null, so the first assignment of "" to any
        /// of them counts as a change.
        /// </summary>
        private string _IsHaveTechnicalBidDoc;
        private string _ProjectName;
        private string _ProjectCode;
        private string _MaxBidQuoteInAdvancePubishDays;
        private string _TenderCompanyName;
        private string _AgentName;
    }


    /// <summary>
    /// Keeps extra project data in its own model. Its string fields start as "" rather than null,
    /// so here assigning null, not "", counts as a change.
    /// </summary>
    public class ProjectInfoEx : NotifyModel
    {

        public string 保证金缴纳方式
        {
            get { return _BailRemissionType; }
            set
            {
                if (string.Equals(_BailRemissionType, value, StringComparison.Ordinal)) return;

                _BailRemissionType = value;
                RaisePropertyChanged("保证金缴纳方式");
            }
        }

        /// <summary>
        /// Defaults to true, so a new instance reads as requiring a bid deposit until a caller sets
        /// it to false. Changing this does not clear or check 保证金缴纳方式.
        /// </summary>
        public bool 是否需要投标保证金
        {
            get { return _IsNeedBail; }
            set
            {
                if (_IsNeedBail == value) return;

                _IsNeedBail = value;
                RaisePropertyChanged("是否需要投标保证金");
            }
        }

        public string 工程创建GUID
        {
            get { return _ProjectGUID; }
            set
            {
                if (string.Equals(_ProjectGUID, value, StringComparison.Ordinal)) return;

                _ProjectGUID = value;
                RaisePropertyChanged("工程创建GUID");
            }
        }

        public string 工程创建时间
        {
            get { return _ProjectCreationTime; }
            set
            {
                if (string.Equals(_ProjectCreationTime, value, StringComparison.Ordinal)) return;

                _ProjectCreationTime = value;
                RaisePropertyChanged("工程创建时间");
            }
        }

        /// <summary>
        /// The public key is held as text, and the setter stores it exactly as given with no format
        /// or length check.
        /// </summary>
        public string 招标人加密公钥
        {
            get { return _PublicKey; }
            set
            {
                if (string.Equals(_PublicKey, value, StringComparison.Ordinal)) return;

                _PublicKey = value;
                RaisePropertyChanged("招标人加密公钥");
            }
        }

        public string 招标文件GUID
        {
            get { return _TenderWordbookGUID; }
            set
            {
                if (string.Equals(_TenderWordbookGUID, value, StringComparison.Ordinal)) return;

                _TenderWordbookGUID = value;
                RaisePropertyChanged("招标文件GUID");
            }
        }


        /// <summary>
        /// The count of answer rounds is a string that starts empty, so callers that need a number
        /// must parse it and handle the empty default.
        /// </summary>
        public string 答疑次数
        {
            get { return _TimesOfAnswers; }
            set
            {
                if (string.Equals(_TimesOfAnswers, value, StringComparison.Ordinal)) return;

                _TimesOfAnswers = value;
                RaisePropertyChanged("答疑次数");
            }
        }

        private string _BailRemissionType = "";
        private bool _IsNeedBail = true;
        private string _ProjectGUID = "";
        private string _ProjectCreationTime = "";
        private string _PublicKey = "";
        private string _TenderWordbookGUID = "";
        private string _TimesOfAnswers = "";


    }
}

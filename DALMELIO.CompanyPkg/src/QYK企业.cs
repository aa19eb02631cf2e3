/*
 * Holds one company's record as plain state: 28 text values and 12 typed collections, each kept in
 * a private field behind a public property. Every setter compares the incoming value with the
 * stored one and returns early when they match; otherwise it stores the value and passes the
 * property's name to the inherited RaisePropertyChanged. Text values are compared ordinally, and
 * collections with object.Equals. No property reads or writes another, so values can be assigned
 * in any order. The collection fields start as new empty instances, so their getters return
 * non-null until a caller assigns null.
 */
namespace DALMELIO.CompanyPkg
{
    using System;
    using System.Xaml;
    using System.Diagnostics;
    using System.Runtime.CompilerServices;



    /// <summary>
    /// 这是QYK企业的暂存数据，用于读取企业库和添加企业时保存到本机缓存，而非入销库数据  
    /// </summary>
    public class QYK企业 : QYKLinkModel
    {
        /// <summary>
        /// Every backing field carries DebuggerBrowsableState.Never, which hides it from the
        /// debugger's variable windows, so an instance shows only its public properties there. The
        /// collection fields are created by these initializers on each construction, so two QYK企业
        /// objects never share a default list, and a new instance has empty collections rather than
        /// nulls.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK附件> _基本证件 = new G7QYKCollection<QYK附件>();
        /// <summary>
        /// 项目负责人 and 项目管理人员 share the element type QYK人员, so an item's type cannot tell which list
        /// it belongs to; only the property that holds it can.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK人员> _项目负责人 = new G7QYKCollection<QYK人员>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK人员> _项目管理人员 = new G7QYKCollection<QYK人员>();
        /// <summary>
        /// 企业资质 holds many qualification records and is kept apart from the single 资质等级 string;
        /// nothing in this class keeps the two consistent.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业资质> _企业资质 = new G7QYKCollection<QYK企业资质>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业信誉> _企业信誉 = new G7QYKCollection<QYK企业信誉>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业业绩> _企业业绩 = new G7QYKCollection<QYK企业业绩>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业财务状况> _财务状况 = new G7QYKCollection<QYK企业财务状况>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业诉讼仲裁> _诉讼仲裁 = new G7QYKCollection<QYK企业诉讼仲裁>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业其他投标证明材料> _其他投标证明材料 = new G7QYKCollection<QYK企业其他投标证明材料>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业授权委托人> _授权委托人 = new G7QYKCollection<QYK企业授权委托人>();
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> _质量_环境_安全健康管管理体系 = new G7QYKCollection<QYK企业质量_环境_安全健康管管理体系>();
        /// <summary>
        /// 技术负责人 is a collection, separate from the single text 负责人 and from the 项目负责人 list; each
        /// of the three is set on its own.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private G7QYKCollection<QYK企业技术负责人> _技术负责人 = new G7QYKCollection<QYK企业技术负责人>();
        /// <summary>
        /// The 28 text fields from here on start as null, and this class never fills them itself;
        /// only their setters write them.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _安全许可证编号;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _成立日期;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _传真;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _负责人;
        /// <summary>
        /// Head counts are kept as text, so there is no parsing, sign check or range check, and
        /// nothing keeps 高级职称人员数量 or 中级职称人员数量 below 员工总人数.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _高级职称人员数量;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _各类注册人员数量;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _基本账户开户银行;
        /// <summary>
        /// Kept as text, the account number keeps its leading zeros and any separators exactly as
        /// they were entered.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _基本账户银行账号;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _技术人员数量;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _经营范围;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _联系电话;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _联系人;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _资质等级;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _企业库标题;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _投标人关联企业情况;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _网址;
        /// <summary>
        /// 序号 is text too, so '01' and '1' are different values.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _序号;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _营业期限;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _营业执照号码;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _邮政编码;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _员工总人数;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _中级职称人员数量;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _注册地址;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _注册资本;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _法定代表人姓名;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _法定代表人技术职称;
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _法定代表人电话;
        /// <summary>
        /// 统一社会信用代码 is stored with no length or checksum check.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        private string _统一社会信用代码;

        /// <summary>
        /// The getter hands back the field as it is. Because the setter returns early on equal
        /// input, a two-way binding that writes back the text it just read causes no extra change
        /// event.
        /// </summary>
        public string 序号
        {
            get
            {
                return this._序号;
            }
            set
            {
                // The ordinal comparison matches code units exactly. Null equals null, but null
                // against "" counts as a difference, and so does '01' against '1', so each such
                // assignment raises a change.
                if (string.Equals(this._序号, value, StringComparison.Ordinal))
                {
                    // Returning before the store means an equal value never reaches
                    // RaisePropertyChanged, so listeners see an event only for a real change.
                    return;
                }
                // The field is written before the notification, so a listener that reads 序号 while
                // handling the event already sees the new value.
                this._序号 = value;
                // The string must equal the property's name. If the property is renamed and this
                // literal is not, listeners keep watching a name that is never raised.
                base.RaisePropertyChanged("序号");
            }
        }
        /// <summary>
        /// 企业库标题 is not tied to 序号 or to any other field, and changing it raises only its own name.
        /// </summary>
        public string 企业库标题
        {
            get
            {
                return this._企业库标题;
            }
            set
            {
                if (string.Equals(this._企业库标题, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._企业库标题 = value;
                base.RaisePropertyChanged("企业库标题");
            }
        }
        /// <summary>
        /// A trailing space counts under the ordinal check: a value and the same value with one
        /// extra space compare unequal, so whether input is trimmed decides whether a change fires.
        /// </summary>
        public string 注册地址
        {
            get
            {
                return this._注册地址;
            }
            set
            {
                if (string.Equals(this._注册地址, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._注册地址 = value;
                base.RaisePropertyChanged("注册地址");
            }
        }
        /// <summary>
        /// There is no format or length check, so a postal code of any length, or one with letters,
        /// is stored as given.
        /// </summary>
        public string 邮政编码
        {
            get
            {
                return this._邮政编码;
            }
            set
            {
                if (string.Equals(this._邮政编码, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._邮政编码 = value;
                base.RaisePropertyChanged("邮政编码");
            }
        }
        /// <summary>
        /// 联系人 is independent of 法定代表人姓名 and 负责人; setting one never copies its value into the
        /// others.
        /// </summary>
        public string 联系人
        {
            get
            {
                return this._联系人;
            }
            set
            {
                if (string.Equals(this._联系人, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._联系人 = value;
                base.RaisePropertyChanged("联系人");
            }
        }
        /// <summary>
        /// Full-width and half-width digits are different code units, so the same phone number
        /// typed in the other form counts as a change and raises.
        /// </summary>
        public string 联系电话
        {
            get
            {
                return this._联系电话;
            }
            set
            {
                if (string.Equals(this._联系电话, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._联系电话 = value;
                base.RaisePropertyChanged("联系电话");
            }
        }
        public string 传真
        {
            get
            {
                return this._传真;
            }
            set
            {
                if (string.Equals(this._传真, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._传真 = value;
                base.RaisePropertyChanged("传真");
            }
        }
        /// <summary>
        /// A change that differs only in letter case still raises, because the ordinal comparison
        /// is case-sensitive.
        /// </summary>
        public string 网址
        {
            get
            {
                return this._网址;
            }
            set
            {
                if (string.Equals(this._网址, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._网址 = value;
                base.RaisePropertyChanged("网址");
            }
        }
        /// <summary>
        /// The three 法定代表人 properties are set one at a time, so updating all of them raises three
        /// separate notifications in the order they are assigned.
        /// </summary>
        public string 法定代表人姓名
        {
            get
            {
                return this._法定代表人姓名;
            }
            set
            {
                if (string.Equals(this._法定代表人姓名, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._法定代表人姓名 = value;
                base.RaisePropertyChanged("法定代表人姓名");
            }
        }
        public string 法定代表人技术职称
        {
            get
            {
                return this._法定代表人技术职称;
            }
            set
            {
                if (string.Equals(this._法定代表人技术职称, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._法定代表人技术职称 = value;
                base.RaisePropertyChanged("法定代表人技术职称");
            }
        }
        public string 法定代表人电话
        {
            get
            {
                return this._法定代表人电话;
            }
            set
            {
                if (string.Equals(this._法定代表人电话, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._法定代表人电话 = value;
                base.RaisePropertyChanged("法定代表人电话");
            }
        }
        /// <summary>
        /// 营业执照号码 and 统一社会信用代码 are separate fields. Setting one leaves the other untouched, even
        /// when both should hold the same number.
        /// </summary>
        public string 营业执照号码
        {
            get
            {
                return this._营业执照号码;
            }
            set
            {
                if (string.Equals(this._营业执照号码, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._营业执照号码 = value;
                base.RaisePropertyChanged("营业执照号码");
            }
        }
        /// <summary>
        /// 注册资本 is text, so the amount and its unit arrive together in whatever form the caller
        /// wrote; any arithmetic on it needs parsing first.
        /// </summary>
        public string 注册资本
        {
            get
            {
                return this._注册资本;
            }
            set
            {
                if (string.Equals(this._注册资本, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._注册资本 = value;
                base.RaisePropertyChanged("注册资本");
            }
        }
        /// <summary>
        /// Dates are text, so two spellings of the same day compare unequal under the ordinal check
        /// and raise a change.
        /// </summary>
        public string 成立日期
        {
            get
            {
                return this._成立日期;
            }
            set
            {
                if (string.Equals(this._成立日期, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._成立日期 = value;
                base.RaisePropertyChanged("成立日期");
            }
        }
        /// <summary>
        /// 营业期限 is free text, so an open-ended term and a range are stored alike, and nothing
        /// checks it against 成立日期.
        /// </summary>
        public string 营业期限
        {
            get
            {
                return this._营业期限;
            }
            set
            {
                if (string.Equals(this._营业期限, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._营业期限 = value;
                base.RaisePropertyChanged("营业期限");
            }
        }
        /// <summary>
        /// The bank name and account number are set separately. Between the two assignments, a
        /// listener can see the new bank paired with the old account.
        /// </summary>
        public string 基本账户开户银行
        {
            get
            {
                return this._基本账户开户银行;
            }
            set
            {
                if (string.Equals(this._基本账户开户银行, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._基本账户开户银行 = value;
                base.RaisePropertyChanged("基本账户开户银行");
            }
        }
        public string 基本账户银行账号
        {
            get
            {
                return this._基本账户银行账号;
            }
            set
            {
                if (string.Equals(this._基本账户银行账号, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._基本账户银行账号 = value;
                base.RaisePropertyChanged("基本账户银行账号");
            }
        }
        /// <summary>
        /// The four head-count properties raise independently. A listener that totals them may run
        /// between assignments and see old and new values mixed.
        /// </summary>
        public string 员工总人数
        {
            get
            {
                return this._员工总人数;
            }
            set
            {
                if (string.Equals(this._员工总人数, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._员工总人数 = value;
                base.RaisePropertyChanged("员工总人数");
            }
        }
        public string 高级职称人员数量
        {
            get
            {
                return this._高级职称人员数量;
            }
            set
            {
                if (string.Equals(this._高级职称人员数量, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._高级职称人员数量 = value;
                base.RaisePropertyChanged("高级职称人员数量");
            }
        }
        public string 中级职称人员数量
        {
            get
            {
                return this._中级职称人员数量;
            }
            set
            {
                if (string.Equals(this._中级职称人员数量, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._中级职称人员数量 = value;
                base.RaisePropertyChanged("中级职称人员数量");
            }
        }
        public string 技术人员数量
        {
            get
            {
                return this._技术人员数量;
            }
            set
            {
                if (string.Equals(this._技术人员数量, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._技术人员数量 = value;
                base.RaisePropertyChanged("技术人员数量");
            }
        }
        public string 各类注册人员数量
        {
            get
            {
                return this._各类注册人员数量;
            }
            set
            {
                if (string.Equals(this._各类注册人员数量, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._各类注册人员数量 = value;
                base.RaisePropertyChanged("各类注册人员数量");
            }
        }
        /// <summary>
        /// The whole string is compared on every assignment, so writing back an unchanged long
        /// value costs time in proportion to its length before the early return.
        /// </summary>
        public string 经营范围
        {
            get
            {
                return this._经营范围;
            }
            set
            {
                if (string.Equals(this._经营范围, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._经营范围 = value;
                base.RaisePropertyChanged("经营范围");
            }
        }
        public string 投标人关联企业情况
        {
            get
            {
                return this._投标人关联企业情况;
            }
            set
            {
                if (string.Equals(this._投标人关联企业情况, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._投标人关联企业情况 = value;
                base.RaisePropertyChanged("投标人关联企业情况");
            }
        }
        public string 统一社会信用代码
        {
            get
            {
                return this._统一社会信用代码;
            }
            set
            {
                if (string.Equals(this._统一社会信用代码, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._统一社会信用代码 = value;
                base.RaisePropertyChanged("统一社会信用代码");
            }
        }
        /// <summary>
        /// 负责人 is a single text value, unlike the 项目负责人 and 技术负责人 collections further down.
        /// </summary>
        public string 负责人
        {
            get
            {
                return this._负责人;
            }
            set
            {
                if (string.Equals(this._负责人, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._负责人 = value;
                base.RaisePropertyChanged("负责人");
            }
        }
        /// <summary>
        /// Null is accepted here. Assigning null over existing text raises a change like any other
        /// value, and assigning null again afterwards does not.
        /// </summary>
        public string 安全许可证编号
        {
            get
            {
                return this._安全许可证编号;
            }
            set
            {
                if (string.Equals(this._安全许可证编号, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._安全许可证编号 = value;
                base.RaisePropertyChanged("安全许可证编号");
            }
        }
        /// <summary>
        /// Setting 资质等级 does not touch the 企业资质 collection, and changes to that collection never
        /// update this text.
        /// </summary>
        public string 资质等级
        {
            get
            {
                return this._资质等级;
            }
            set
            {
                if (string.Equals(this._资质等级, value, StringComparison.Ordinal))
                {
                    return;
                }
                this._资质等级 = value;
                base.RaisePropertyChanged("资质等级");
            }
        }
        /// <summary>
        /// Replacing 基本证件 swaps the whole instance. This object keeps no link to the old
        /// collection, so items added to it afterwards are not seen here.
        /// </summary>
        public G7QYKCollection<QYK附件> 基本证件
        {
            get
            {
                return this._基本证件;
            }
            set
            {
                // object.Equals returns early for the same instance or for null over null; any
                // other pair is decided by the collection type's own Equals.
                if (object.Equals(this._基本证件, value))
                {
                    return;
                }
                this._基本证件 = value;
                // Only reassigning the collection passes through here. Adding or removing items
                // through the getter raises nothing on this property.
                base.RaisePropertyChanged("基本证件");
            }
        }
        public G7QYKCollection<QYK人员> 项目负责人
        {
            get
            {
                return this._项目负责人;
            }
            set
            {
                // Null is accepted and raises once. After that the getter returns null, so code
                // that adds through 项目负责人 throws until a collection is assigned again.
                if (object.Equals(this._项目负责人, value))
                {
                    return;
                }
                this._项目负责人 = value;
                base.RaisePropertyChanged("项目负责人");
            }
        }
        /// <summary>
        /// Assigning one instance to both 项目负责人 and 项目管理人员 is allowed. The two properties then
        /// share a single list, and an item added through either one shows in both.
        /// </summary>
        public G7QYKCollection<QYK人员> 项目管理人员
        {
            get
            {
                return this._项目管理人员;
            }
            set
            {
                if (object.Equals(this._项目管理人员, value))
                {
                    return;
                }
                this._项目管理人员 = value;
                base.RaisePropertyChanged("项目管理人员");
            }
        }
        public G7QYKCollection<QYK企业资质> 企业资质
        {
            get
            {
                return this._企业资质;
            }
            set
            {
                if (object.Equals(this._企业资质, value))
                {
                    return;
                }
                this._企业资质 = value;
                base.RaisePropertyChanged("企业资质");
            }
        }
        public G7QYKCollection<QYK企业信誉> 企业信誉
        {
            get
            {
                return this._企业信誉;
            }
            set
            {
                if (object.Equals(this._企业信誉, value))
                {
                    return;
                }
                this._企业信誉 = value;
                base.RaisePropertyChanged("企业信誉");
            }
        }
        public G7QYKCollection<QYK企业业绩> 企业业绩
        {
            get
            {
                return this._企业业绩;
            }
            set
            {
                if (object.Equals(this._企业业绩, value))
                {
                    return;
                }
                this._企业业绩 = value;
                base.RaisePropertyChanged("企业业绩");
            }
        }
        /// <summary>
        /// Like every collection property, 财务状况 raises only when the reference it holds changes,
        /// not when the contents of the held collection change.
        /// </summary>
        public G7QYKCollection<QYK企业财务状况> 财务状况
        {
            get
            {
                return this._财务状况;
            }
            set
            {
                if (object.Equals(this._财务状况, value))
                {
                    return;
                }
                this._财务状况 = value;
                base.RaisePropertyChanged("财务状况");
            }
        }
        public G7QYKCollection<QYK企业诉讼仲裁> 诉讼仲裁
        {
            get
            {
                return this._诉讼仲裁;
            }
            set
            {
                if (object.Equals(this._诉讼仲裁, value))
                {
                    return;
                }
                this._诉讼仲裁 = value;
                base.RaisePropertyChanged("诉讼仲裁");
            }
        }
        public G7QYKCollection<QYK企业其他投标证明材料> 其他投标证明材料
        {
            get
            {
                return this._其他投标证明材料;
            }
            set
            {
                if (object.Equals(this._其他投标证明材料, value))
                {
                    return;
                }
                this._其他投标证明材料 = value;
                base.RaisePropertyChanged("其他投标证明材料");
            }
        }
        public G7QYKCollection<QYK企业授权委托人> 授权委托人
        {
            get
            {
                return this._授权委托人;
            }
            set
            {
                if (object.Equals(this._授权委托人, value))
                {
                    return;
                }
                this._授权委托人 = value;
                base.RaisePropertyChanged("授权委托人");
            }
        }
        public G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> 质量_环境_安全健康管管理体系
        {
            get
            {
                return this._质量_环境_安全健康管管理体系;
            }
            set
            {
                if (object.Equals(this._质量_环境_安全健康管管理体系, value))
                {
                    return;
                }
                this._质量_环境_安全健康管管理体系 = value;
                base.RaisePropertyChanged("质量_环境_安全健康管管理体系");
            }
        }
        /// <summary>
        /// Like the other properties, 技术负责人 raises only its own name. No notification here says
        /// that the object as a whole changed.
        /// </summary>
        public G7QYKCollection<QYK企业技术负责人> 技术负责人
        {
            get
            {
                return this._技术负责人;
            }
            set
            {
                if (object.Equals(this._技术负责人, value))
                {
                    return;
                }
                this._技术负责人 = value;
                base.RaisePropertyChanged("技术负责人");
            }
        }
    }


}

/*
 * Defines the enterprise library records as bindable models: each property keeps a private backing
 * field and, only when the new value differs from the stored one by Equals, stores it and raises
 * PropertyChanged with its own name. QYKLinkModel adds 获取地址 to QYKModel; QYK附件 adds the common
 * attachment fields and the certificate kinds derive from it, while persons, authorised agents,
 * performances and financial records derive straight from QYKLinkModel and own nested lists. Every
 * scalar value is a string, so dates, amounts, years and ages are kept as given, without parsing.
 */
namespace DALMELIO.CompanyPkg
{
    /// <summary>
    /// 带获取地址（文件链接）的企业库资料
    /// </summary>
    public class QYKLinkModel : QYKModel
    {
        /// <summary>
        /// Every record type below inherits this link; G7WebQYK.ToAttachment does not set it, so
        /// fetched attachments start without one.
        /// </summary>
        public string 获取地址
        {
            get { return 获取地址_; }
            // The name passed to RaisePropertyChanged must stay identical to the property name;
            // renaming one without the other leaves bound views stale.
            set { if (Equals(获取地址_, value)) return; 获取地址_ = value; RaisePropertyChanged("获取地址"); }
        }private string 获取地址_;
    }

    /// <summary>
    /// 企业库中的一份证明材料（附件）
    /// </summary>
    public class QYK附件 : QYKLinkModel
    {
        /// <summary>
        /// Text; nothing here requires it to be numeric or unique within a list.
        /// </summary>
        public string 序号
        {
            get { return 序号_; }
            set { if (Equals(序号_, value)) return; 序号_ = value; RaisePropertyChanged("序号"); }
        }private string 序号_;

        /// <summary>
        /// Filled from the check-list item's label when ToAttachment builds an attachment.
        /// </summary>
        public string 材料名称
        {
            get { return 材料名称_; }
            set { if (Equals(材料名称_, value)) return; 材料名称_ = value; RaisePropertyChanged("材料名称"); }
        }private string 材料名称_;

        /// <summary>
        /// Free text with no date check; ToAttachment leaves it unset, so fetched attachments start
        /// with null.
        /// </summary>
        public string 有效期
        {
            get { return 有效期_; }
            set { if (Equals(有效期_, value)) return; 有效期_ = value; RaisePropertyChanged("有效期"); }
        }private string 有效期_;

        /// <summary>
        /// Filled from credentialFileType by ToAttachment; every QYK附件 subclass inherits this one
        /// declaration.
        /// </summary>
        public string 文件类型
        {
            get { return 文件类型_; }
            set { if (Equals(文件类型_, value)) return; 文件类型_ = value; RaisePropertyChanged("文件类型"); }
        }private string 文件类型_;

        /// <summary>
        /// Filled from credentialFileId. G7WebQYK.Replace compares only 唯一标识, so two attachments
        /// with the same 文件ID but different 唯一标识 both stay in a list.
        /// </summary>
        public string 文件ID
        {
            get { return 文件ID_; }
            set { if (Equals(文件ID_, value)) return; 文件ID_ = value; RaisePropertyChanged("文件ID"); }
        }private string 文件ID_;
    }

    /// <summary>
    /// 企业资质
    /// </summary>
    public class QYK企业资质 : QYK附件
    {
    }

    /// <summary>
    /// 企业信誉（获奖）
    /// </summary>
    public class QYK企业信誉 : QYK附件
    {
        /// <summary>
        /// QYK企业信誉 and QYK企业诉讼仲裁 each declare their own 发生日期; it is not shared through QYK附件.
        /// </summary>
        public string 发生日期
        {
            get { return 发生日期_; }
            set { if (Equals(发生日期_, value)) return; 发生日期_ = value; RaisePropertyChanged("发生日期"); }
        }private string 发生日期_;

        /// <summary>
        /// Independent of the 项目名称 on the two performance classes; the three share no base member
        /// for it.
        /// </summary>
        public string 项目名称
        {
            get { return 项目名称_; }
            set { if (Equals(项目名称_, value)) return; 项目名称_ = value; RaisePropertyChanged("项目名称"); }
        }private string 项目名称_;

        /// <summary>
        /// Sits beside the inherited 材料名称, so a reputation record can carry a material name and a
        /// different certificate name.
        /// </summary>
        public string 证书名称
        {
            get { return 证书名称_; }
            set { if (Equals(证书名称_, value)) return; 证书名称_ = value; RaisePropertyChanged("证书名称"); }
        }private string 证书名称_;

        /// <summary>
        /// Free-form description; like every string here it is null until set.
        /// </summary>
        public string 情况说明
        {
            get { return 情况说明_; }
            set { if (Equals(情况说明_, value)) return; 情况说明_ = value; RaisePropertyChanged("情况说明"); }
        }private string 情况说明_;
    }

    /// <summary>
    /// 企业诉讼仲裁
    /// </summary>
    public class QYK企业诉讼仲裁 : QYK附件
    {
        public string 发生日期
        {
            get { return 发生日期_; }
            set { if (Equals(发生日期_, value)) return; 发生日期_ = value; RaisePropertyChanged("发生日期"); }
        }private string 发生日期_;

        public string 类型
        {
            get { return 类型_; }
            set { if (Equals(类型_, value)) return; 类型_ = value; RaisePropertyChanged("类型"); }
        }private string 类型_;

        /// <summary>
        /// Equals on strings compares by value, so assigning an equal but distinct string instance
        /// raises no notification.
        /// </summary>
        public string 诉讼仲裁说明
        {
            get { return 诉讼仲裁说明_; }
            set { if (Equals(诉讼仲裁说明_, value)) return; 诉讼仲裁说明_ = value; RaisePropertyChanged("诉讼仲裁说明"); }
        }private string 诉讼仲裁说明_;
    }

    /// <summary>
    /// 质量、环境、安全健康管理体系证书
    /// </summary>
    public class QYK企业质量_环境_安全健康管管理体系 : QYK附件
    {
        /// <summary>
        /// Declared again here because this class derives from QYK附件, not from QYK企业信誉, which has
        /// its own 证书名称.
        /// </summary>
        public string 证书名称
        {
            get { return 证书名称_; }
            set { if (Equals(证书名称_, value)) return; 证书名称_ = value; RaisePropertyChanged("证书名称"); }
        }private string 证书名称_;

        /// <summary>
        /// Free text; nothing ties it to the quality, environment or safety kinds named in the
        /// class summary.
        /// </summary>
        public string 类别
        {
            get { return 类别_; }
            set { if (Equals(类别_, value)) return; 类别_ = value; RaisePropertyChanged("类别"); }
        }private string 类别_;
    }

    /// <summary>
    /// 其他投标证明材料
    /// </summary>
    public class QYK企业其他投标证明材料 : QYK附件
    {
        /// <summary>
        /// Sits beside the inherited 材料名称; the two are stored and notified separately.
        /// </summary>
        public string 名称
        {
            get { return 名称_; }
            set { if (Equals(名称_, value)) return; 名称_ = value; RaisePropertyChanged("名称"); }
        }private string 名称_;
    }

    /// <summary>
    /// 企业人员（项目负责人、项目管理人员）
    /// </summary>
    public class QYK人员 : QYKLinkModel
    {
        /// <summary>
        /// QYK人员 derives from QYKLinkModel, not QYK附件, so it has no 材料名称 or 文件ID and declares its
        /// own 文件类型 below; it is the row type of the person pages in G7QYK.cs.
        /// </summary>
        public string 姓名
        {
            get { return 姓名_; }
            set { if (Equals(姓名_, value)) return; 姓名_ = value; RaisePropertyChanged("姓名"); }
        }private string 姓名_;

        /// <summary>
        /// Stored as entered; this setter runs no length or checksum test.
        /// </summary>
        public string 身份证号
        {
            get { return 身份证号_; }
            set { if (Equals(身份证号_, value)) return; 身份证号_ = value; RaisePropertyChanged("身份证号"); }
        }private string 身份证号_;

        /// <summary>
        /// A string, so an empty or non-numeric age is accepted; arithmetic needs conversion by the
        /// caller.
        /// </summary>
        public string 年龄
        {
            get { return 年龄_; }
            set { if (Equals(年龄_, value)) return; 年龄_ = value; RaisePropertyChanged("年龄"); }
        }private string 年龄_;

        public string 职务
        {
            get { return 职务_; }
            set { if (Equals(职务_, value)) return; 职务_ = value; RaisePropertyChanged("职务"); }
        }private string 职务_;

        public string 学历
        {
            get { return 学历_; }
            set { if (Equals(学历_, value)) return; 学历_ = value; RaisePropertyChanged("学历"); }
        }private string 学历_;

        public string 文件类型
        {
            get { return 文件类型_; }
            set { if (Equals(文件类型_, value)) return; 文件类型_ = value; RaisePropertyChanged("文件类型"); }
        }private string 文件类型_;

        /// <summary>
        /// Starts as an empty collection, so items can be added right after construction; the
        /// setter still accepts a null list.
        /// </summary>
        public G7QYKCollection<QYK附件> 基本证件
        {
            get { return 基本证件_; }
            // For collections Equals is reference equality, as G7QYKCollection does not override
            // it: assigning the same instance raises nothing, while a new instance with identical
            // items raises 基本证件.
            set { if (Equals(基本证件_, value)) return; 基本证件_ = value; RaisePropertyChanged("基本证件"); }
        }private G7QYKCollection<QYK附件> 基本证件_ = new G7QYKCollection<QYK附件>();

        /// <summary>
        /// Each person gets its own empty 职称情况, 获奖情况, 执业资格 and 业绩情况 lists, so no two persons share
        /// one.
        /// </summary>
        public G7QYKCollection<QYK人员职称> 职称情况
        {
            get { return 职称情况_; }
            set { if (Equals(职称情况_, value)) return; 职称情况_ = value; RaisePropertyChanged("职称情况"); }
        }private G7QYKCollection<QYK人员职称> 职称情况_ = new G7QYKCollection<QYK人员职称>();

        public G7QYKCollection<QYK人员获奖情况> 获奖情况
        {
            get { return 获奖情况_; }
            set { if (Equals(获奖情况_, value)) return; 获奖情况_ = value; RaisePropertyChanged("获奖情况"); }
        }private G7QYKCollection<QYK人员获奖情况> 获奖情况_ = new G7QYKCollection<QYK人员获奖情况>();

        public G7QYKCollection<QYK人员执业资格> 执业资格
        {
            get { return 执业资格_; }
            set { if (Equals(执业资格_, value)) return; 执业资格_ = value; RaisePropertyChanged("执业资格"); }
        }private G7QYKCollection<QYK人员执业资格> 执业资格_ = new G7QYKCollection<QYK人员执业资格>();

        /// <summary>
        /// QYK人员业绩 owns a 附件 list, giving person, performance and attachment as three nested
        /// levels.
        /// </summary>
        public G7QYKCollection<QYK人员业绩> 业绩情况
        {
            get { return 业绩情况_; }
            set { if (Equals(业绩情况_, value)) return; 业绩情况_ = value; RaisePropertyChanged("业绩情况"); }
        }private G7QYKCollection<QYK人员业绩> 业绩情况_ = new G7QYKCollection<QYK人员业绩>();
    }

    /// <summary>
    /// 人员业绩
    /// </summary>
    public class QYK人员业绩 : QYKLinkModel
    {
        /// <summary>
        /// Repeats several fields of QYK企业业绩, such as 项目名称, 合同金额 and the two dates, but shares no
        /// base type with it beyond QYKLinkModel.
        /// </summary>
        public string 承担职务
        {
            get { return 承担职务_; }
            set { if (Equals(承担职务_, value)) return; 承担职务_ = value; RaisePropertyChanged("承担职务"); }
        }private string 承担职务_;

        public string 项目名称
        {
            get { return 项目名称_; }
            set { if (Equals(项目名称_, value)) return; 项目名称_ = value; RaisePropertyChanged("项目名称"); }
        }private string 项目名称_;

        /// <summary>
        /// 交工日期 and 开工日期 are independent strings; their order is not enforced here.
        /// </summary>
        public string 交工日期
        {
            get { return 交工日期_; }
            set { if (Equals(交工日期_, value)) return; 交工日期_ = value; RaisePropertyChanged("交工日期"); }
        }private string 交工日期_;

        public string 开工日期
        {
            get { return 开工日期_; }
            set { if (Equals(开工日期_, value)) return; 开工日期_ = value; RaisePropertyChanged("开工日期"); }
        }private string 开工日期_;

        public string 发包人名称
        {
            get { return 发包人名称_; }
            set { if (Equals(发包人名称_, value)) return; 发包人名称_ = value; RaisePropertyChanged("发包人名称"); }
        }private string 发包人名称_;

        public string 项目所在地
        {
            get { return 项目所在地_; }
            set { if (Equals(项目所在地_, value)) return; 项目所在地_ = value; RaisePropertyChanged("项目所在地"); }
        }private string 项目所在地_;

        /// <summary>
        /// Text, so an amount is kept exactly as written; totals need parsing by the caller.
        /// </summary>
        public string 合同金额
        {
            get { return 合同金额_; }
            set { if (Equals(合同金额_, value)) return; 合同金额_ = value; RaisePropertyChanged("合同金额"); }
        }private string 合同金额_;

        public string 工程规模
        {
            get { return 工程规模_; }
            set { if (Equals(工程规模_, value)) return; 工程规模_ = value; RaisePropertyChanged("工程规模"); }
        }private string 工程规模_;

        /// <summary>
        /// Adding or removing items raises the collection's own CollectionChanged, not
        /// PropertyChanged for 附件; this setter notifies only when a different collection is
        /// assigned.
        /// </summary>
        public G7QYKCollection<QYK附件> 附件
        {
            get { return 附件_; }
            set { if (Equals(附件_, value)) return; 附件_ = value; RaisePropertyChanged("附件"); }
        }private G7QYKCollection<QYK附件> 附件_ = new G7QYKCollection<QYK附件>();
    }

    /// <summary>
    /// 企业授权委托人
    /// </summary>
    public class QYK企业授权委托人 : QYKLinkModel
    {
        /// <summary>
        /// Unrelated to QYK附件.序号, since this class derives from QYKLinkModel and declares its own.
        /// </summary>
        public string 序号
        {
            get { return 序号_; }
            set { if (Equals(序号_, value)) return; 序号_ = value; RaisePropertyChanged("序号"); }
        }private string 序号_;

        public string 姓名
        {
            get { return 姓名_; }
            set { if (Equals(姓名_, value)) return; 姓名_ = value; RaisePropertyChanged("姓名"); }
        }private string 姓名_;

        public string 身份证号
        {
            get { return 身份证号_; }
            set { if (Equals(身份证号_, value)) return; 身份证号_ = value; RaisePropertyChanged("身份证号"); }
        }private string 身份证号_;

        public string 职务
        {
            get { return 职务_; }
            set { if (Equals(职务_, value)) return; 职务_ = value; RaisePropertyChanged("职务"); }
        }private string 职务_;

        public string 文件类型
        {
            get { return 文件类型_; }
            set { if (Equals(文件类型_, value)) return; 文件类型_ = value; RaisePropertyChanged("文件类型"); }
        }private string 文件类型_;

        public G7QYKCollection<QYK附件> 附件
        {
            get { return 附件_; }
            set { if (Equals(附件_, value)) return; 附件_ = value; RaisePropertyChanged("附件"); }
        }private G7QYKCollection<QYK附件> 附件_ = new G7QYKCollection<QYK附件>();
    }

    /// <summary>
    /// 企业业绩
    /// </summary>
    public class QYK企业业绩 : QYKLinkModel
    {
        public string 序号
        {
            get { return 序号_; }
            set { if (Equals(序号_, value)) return; 序号_ = value; RaisePropertyChanged("序号"); }
        }private string 序号_;

        public string 项目名称
        {
            get { return 项目名称_; }
            set { if (Equals(项目名称_, value)) return; 项目名称_ = value; RaisePropertyChanged("项目名称"); }
        }private string 项目名称_;

        /// <summary>
        /// A name string, not a link to a QYK人员 record; nothing keeps the two in step.
        /// </summary>
        public string 项目负责人
        {
            get { return 项目负责人_; }
            set { if (Equals(项目负责人_, value)) return; 项目负责人_ = value; RaisePropertyChanged("项目负责人"); }
        }private string 项目负责人_;

        public string 合同金额
        {
            get { return 合同金额_; }
            set { if (Equals(合同金额_, value)) return; 合同金额_ = value; RaisePropertyChanged("合同金额"); }
        }private string 合同金额_;

        public string 项目所在地
        {
            get { return 项目所在地_; }
            set { if (Equals(项目所在地_, value)) return; 项目所在地_ = value; RaisePropertyChanged("项目所在地"); }
        }private string 项目所在地_;

        public string 所属单位
        {
            get { return 所属单位_; }
            set { if (Equals(所属单位_, value)) return; 所属单位_ = value; RaisePropertyChanged("所属单位"); }
        }private string 所属单位_;

        public string 发包人名称
        {
            get { return 发包人名称_; }
            set { if (Equals(发包人名称_, value)) return; 发包人名称_ = value; RaisePropertyChanged("发包人名称"); }
        }private string 发包人名称_;

        public string 项目描述
        {
            get { return 项目描述_; }
            set { if (Equals(项目描述_, value)) return; 项目描述_ = value; RaisePropertyChanged("项目描述"); }
        }private string 项目描述_;

        public string 交工日期
        {
            get { return 交工日期_; }
            set { if (Equals(交工日期_, value)) return; 交工日期_ = value; RaisePropertyChanged("交工日期"); }
        }private string 交工日期_;

        public string 开工日期
        {
            get { return 开工日期_; }
            set { if (Equals(开工日期_, value)) return; 开工日期_ = value; RaisePropertyChanged("开工日期"); }
        }private string 开工日期_;

        public string 文件类型
        {
            get { return 文件类型_; }
            set { if (Equals(文件类型_, value)) return; 文件类型_ = value; RaisePropertyChanged("文件类型"); }
        }private string 文件类型_;

        /// <summary>
        /// Each performance record owns a separate, initially empty attachment list.
        /// </summary>
        public G7QYKCollection<QYK附件> 附件
        {
            get { return 附件_; }
            set { if (Equals(附件_, value)) return; 附件_ = value; RaisePropertyChanged("附件"); }
        }private G7QYKCollection<QYK附件> 附件_ = new G7QYKCollection<QYK附件>();
    }

    /// <summary>
    /// 企业财务状况
    /// </summary>
    public class QYK企业财务状况 : QYKLinkModel
    {
        public string 序号
        {
            get { return 序号_; }
            set { if (Equals(序号_, value)) return; 序号_ = value; RaisePropertyChanged("序号"); }
        }private string 序号_;

        /// <summary>
        /// Text, so a year written with and without a suffix counts as two different values for
        /// Equals.
        /// </summary>
        public string 年份
        {
            get { return 年份_; }
            set { if (Equals(年份_, value)) return; 年份_ = value; RaisePropertyChanged("年份"); }
        }private string 年份_;

        public string 说明
        {
            get { return 说明_; }
            set { if (Equals(说明_, value)) return; 说明_ = value; RaisePropertyChanged("说明"); }
        }private string 说明_;

        /// <summary>
        /// Attachments for this financial record, starting empty like every list here.
        /// </summary>
        public G7QYKCollection<QYK附件> 附件
        {
            get { return 附件_; }
            set { if (Equals(附件_, value)) return; 附件_ = value; RaisePropertyChanged("附件"); }
        }private G7QYKCollection<QYK附件> 附件_ = new G7QYKCollection<QYK附件>();
    }
}

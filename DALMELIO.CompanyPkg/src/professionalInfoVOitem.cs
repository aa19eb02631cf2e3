using System.Collections.Generic;


namespace DALMELIO.CompanyPkg
{
    /// <summary>
    ///个人执业资格证书VO
    /// </summary>
    public class professionalInfoVOitem
    {
        /// <summary>
        ///姓名 不合法个人会自动创建并关联该个人
        /// </summary>
        public string personName { get; set; }
        /// <summary>
        ///证件号 
        /// </summary>
        public string certNo { get; set; }
        /// <summary>
        ///职称 
        /// </summary>
        public string personTitle { get; set; }
        /// <summary>
        ///1 身份证;2 护照 
        /// </summary>
        public string certType { get; set; }
        /// <summary>
        ///自然人类别 
        /// </summary>
        public string personTypeId { get; set; }
        /// <summary>
        ///自然人id(个人id) 
        /// </summary>
        public string id { get; set; }
        /// <summary>
        ///男 女 
        /// </summary>
        public string personSex { get; set; }
        /// <summary>
        ///学历
        /// </summary>
        public string personEdu { get; set; }
        /// <summary>
        ///个人执业资格VO集合
        /// </summary>
        public List<professionalQualificationsitem> professionalQualifications { get; set; }
    }
    /// <summary>
    ///个人执业资格VO
    /// </summary>
    public class professionalQualificationsitem
    {
        /// <summary>
        ///证书编号 
        /// </summary>
        public string certNo { get; set; }
        /// <summary>
        ///要发证人 
        /// </summary>
        public string issuingAuthority { get; set; }
        /// <summary>
        ///有效期起始时间 
        /// </summary>
        public string effectiveStart { get; set; }
        /// <summary>
        ///个人资质类型与个人执业资格关联表 
        /// </summary>
        public personQulitem personQul { get; set; }
        /// <summary>
        ///附件集合 
        /// </summary>
        public List<filesitem> files { get; set; }
        /// <summary>
        ///注册专业名称 
        /// </summary>
        public string registerMajorName { get; set; }
        /// <summary>
        ///专业资格id 
        /// </summary>
        public string professionalId { get; set; }
        /// <summary>
        ///专业类型 
        /// </summary>
        public string qualTypeId { get; set; }
        /// <summary>
        ///有效期截止
        /// </summary>
        public string effectiveEnd { get; set; }
        /// <summary>
        ///是否挂证 
        /// </summary>
        public bool isQuoted { get; set; }
    }
    /// <summary>
    ///个人资质类型与个人执业资格关联表
    /// </summary>
    public class personQulitem
    {
        /// <summary>
        ///个人资质Id 新增时为""
        /// </summary>
        public string personQulId { get; set; }
        ///<summary>
        ///证书专业-val 新增时为""
        /// </summary>
        public string code { get; set; }
        /// <summary>
        ///证书等级-val 
        /// </summary>
        public string grade { get; set; }
        /// <summary>
        ///执业范围-val 
        /// </summary>
        public string scope { get; set; }
        /// <summary>
        ///证书专业-name 
        /// </summary>
        public string name { get; set; }
        /// <summary>
        ///证书等级-name 
        /// </summary>
        public string attOrder { get; set; }
        /// <summary>
        ///执业范围-name 
        /// </summary>
        public string memo { get; set; }
        /// <summary>
        ///资质类型 bCode
        /// </summary>
        public string bcode { get; set; }
        /// <summary>
        ///证书属性 
        /// </summary>
        public string attClass { get; set; }
        /// <summary>
        ///挂靠的注册专业，即执业资格code 
        /// </summary>
        public string parentId { get; set; }
    }


}

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    ///企业资质VO
    /// </summary>
    public class qualInfoVOitem
    {
        /// <summary>
        ///操作人
        /// </summary>
        public string operatorloginId { get; set; }
        /// <summary>
        ///数据状态 
        /// </summary>
        public string dataStatus { get; set; }
        /// <summary>
        ///修改时间 
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        ///资质等级 
        /// </summary>
        public string qualGrade { get; set; }
        /// <summary>
        ///证书专业 
        /// </summary>
        public string qualMajorName { get; set; }
        /// <summary>
        ///所属主资质证书id 
        /// </summary>
        public string parentId { get; set; }
        /// <summary>
        ///企业名称 
        /// </summary>
        public string legalName { get; set; }
        /// <summary>
        ///创建时间 
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        ///资质类型 
        /// </summary>
        public string qualId { get; set; }
        /// <summary>
        ///资质性质 
        /// </summary>
        public string qualNature { get; set; }
        /// <summary>
        ///id 
        /// </summary>
        public string id { get; set; }
        /// <summary>
        ///证书专业 
        /// </summary>
        public string qualMajor { get; set; }
        /// <summary>
        ///证书序列名 
        /// </summary>
        public string qualSequenceName { get; set; }
        /// <summary>
        ///证书序列 
        /// </summary>
        public string qualSequence { get; set; }
    }
}

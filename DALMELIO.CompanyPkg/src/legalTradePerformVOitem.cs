namespace DALMELIO.CompanyPkg
{
    /// <summary>
    ///合法户-企业业绩业绩VO
    /// </summary>
    public class legalTradePerformVOitem
    {
        /// <summary>
        ///操作人
        /// </summary>
        public string operatorloginId { get; set; }
        /// <summary>
        ///合同工期 
        /// </summary>
        public decimal contractDuration { get; set; }
        /// <summary>
        ///实际竣工日期 
        /// </summary>
        public string endDate { get; set; }
        /// <summary>
        ///保证人 
        /// </summary>
        public string tenderAgent { get; set; }
        /// <summary>
        ///发包人 
        /// </summary>
        public string issuer { get; set; }
        /// <summary>
        ///项目编号 
        /// </summary>
        public string projectNo { get; set; }
        /// <summary>
        ///是否联合体 
        /// </summary>
        public bool consortiumBid { get; set; }
        /// <summary>
        ///项目负责人姓名 
        /// </summary>
        public string projectLeader { get; set; }
        /// <summary>
        ///项目地址 
        /// </summary>
        public string projectAddr { get; set; }
        /// <summary>
        ///中标日期 
        /// </summary>
        public string winningDate { get; set; }
        /// <summary>
        ///项目所在行政区域 
        /// </summary>
        public string projectTerritory { get; set; }
        /// <summary>
        ///币种 
        /// </summary>
        public string currency { get; set; }
        /// <summary>
        ///id 
        /// </summary>
        public string id { get; set; }
        /// <summary>
        ///所承担的工作 
        /// </summary>
        public string takeJob { get; set; }
        /// <summary>
        ///联系人电话 
        /// </summary>
        public string issuerPhone { get; set; }
        /// <summary>
        ///数据状态 
        /// </summary>
        public string dataStatus { get; set; }
        /// <summary>
        ///修改时间 
        /// </summary>
        public string updateTime { get; set; }
        /// <summary>
        ///是否已完工（1：是；0：否） 
        /// </summary>
        public bool completed { get; set; }
        /// <summary>
        ///创建时间 
        /// </summary>
        public string createTime { get; set; }
        /// <summary>
        ///合同签订日期 
        /// </summary>
        public string contractSignDate { get; set; }
        /// <summary>
        ///合同金额 (合同金额范围在100~999999999.99)
        /// </summary>
        public decimal contractAmount { get; set; }
        /// <summary>
        ///企业ID 
        /// </summary>
        public string enterpriseId { get; set; }
        /// <summary>
        ///项目名称 
        /// </summary>
        public string projectName { get; set; }
        /// <summary>
        ///实际开工日期 
        /// </summary>
        public string startDate { get; set; }
        /// <summary>
        ///发包单位（合同签发单位） 
        /// </summary>
        public string contractIssuingUnit { get; set; }
        /// <summary>
        ///项目负责人身份证号 
        /// </summary>
        public string leaderIdCard { get; set; }
    }
}

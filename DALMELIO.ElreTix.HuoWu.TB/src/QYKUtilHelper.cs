/*
 * Turns a company-library XML tree into a QYK企业 object graph and merges two such graphs, with a
 * small hashing helper alongside. InitQYKQYInfo picks each Main child of the input by its Type
 * attribute and hands those nodes to private InitQYK_* builders. Some nodes are passed to more
 * than one builder, so the same XML data can land in several collections. Every attachment link is
 * produced by InitImgURL from BaseUrl, which is read from an ini file next to the executing
 * assembly. InitQYKQYInfo also writes the shared static DanWeiGuid, so the last import decides its
 * value.
 */
using System;
using System.Linq;
using System.Text;
using System.Xml;
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using System.IO;
using DALMELIO.BidderPkg;
using Newtonsoft.Json;
using System.Reflection;

namespace DALMELIO.ElreTix.HuoWu.TB
{
    /// <summary>
    /// All members are static. The only mutable shared state is DanWeiGuid, which each
    /// InitQYKQYInfo call overwrites, and BaseUrl, a public field that other code may reassign and
    /// that every later InitImgURL call reads.
    /// </summary>
    public static class QYKUtilHelper
    {
        /// <summary>
        /// 单位GUID
        /// </summary>
        public static string DanWeiGuid
        { get; set; }



        public static readonly string _DanWeiType = "13";
        public static readonly string _SN = "YCS";

        #region 验证链接的正确性
        /// <summary>
        /// 获取验证码对象
        /// </summary>
        /// <param name="OrgData">组织数据对象</param>
        /// <param name="sn">设备硬件序列号</param>
        /// <returns></returns>
        public static string GetValidateCode(string OrgData, string sn)
        {
            // The hashed input is OrgData, a fixed separator literal, sn and a trailing "#" joined
            // with no escaping. Any code that must reproduce this value has to use exactly the
            // same layout and literal.
            string orgStr = OrgData + "0O#" + sn + "#";
            // The bytes come from UTF-8 encoding, so non-ASCII characters in either argument
            // change the hash. Upper-casing the helper's output makes comparisons against this
            // value independent of the letter case the helper emits.
            return MD5Helper.GetMD5FromString(orgStr, Encoding.UTF8).ToUpper();
        }
        /// <summary>
        /// Returns a 32-character string in which the first two and the last two characters are
        /// swapped end for end and positions 2 to 29 are kept. The input must have at least 32
        /// characters, or the reads of src[30] and src[31] throw IndexOutOfRangeException.
        /// Characters after index 31 are dropped.
        /// </summary>
        private static string changeString(string OrgData)
        {
            char[] src = OrgData.ToArray();
            char[] dst = new char[32];
            // Example: "0123456789ABCDEFGHIJKLMNOPQRSTUV" becomes
            // "VU23456789ABCDEFGHIJKLMNOPQRST10".
            dst[0] = src[31];
            dst[1] = src[30];
            for (int i = 2; i < 30; i++)
            {
                dst[i] = src[i];
            }
            dst[30] = src[1];
            dst[31] = src[0];
            return (new string(dst));
        }
        #endregion

        #region 企业库-文件合并
        /// <summary>
        /// 企业库-合并基本信息
        /// </summary>
        /// <param name="sourceQYK"></param>
        /// <param name="destQYK"></param>
        public static DALMELIO.CompanyPkg.QYK企业 MergeQYKItem(QYK企业 sourceQYK, QYK企业 destQYK)
        {
            // Each top-level section of sourceQYK is passed to MergeQYK_SelectedItem together with
            // the same section of destQYK. For sections whose entries own nested lists, the call
            // is then repeated for each entry. The method returns destQYK, not sourceQYK.
            sourceQYK.企业资质.MergeQYK_SelectedItem<QYK企业资质>(destQYK.企业资质);//企业资质
            sourceQYK.项目负责人.MergeQYK_SelectedItem<QYK人员>(destQYK.项目负责人);
            // This loop runs after the top-level call, so it sees the collections as that call
            // left them. Each source entry is paired with the first destination entry that has the
            // same 唯一标识. Source entries with no match are skipped, and their nested lists are not
            // merged.
            foreach (var sorceItem in sourceQYK.项目负责人)
            {
                QYK人员 destItem = destQYK.项目负责人.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (destItem != null)
                {
                    // Project leaders are the only section with three nested lists merged:
                    // certificates, performance records and awards.
                    sorceItem.基本证件.MergeQYK_SelectedItem<QYK附件>(destItem.基本证件);
                    sorceItem.业绩情况.MergeQYK_SelectedItem<QYK人员业绩>(destItem.业绩情况);
                    sorceItem.获奖情况.MergeQYK_SelectedItem<QYK人员获奖情况>(destItem.获奖情况);
                }
            }
            sourceQYK.项目管理人员.MergeQYK_SelectedItem<QYK人员>(destQYK.项目管理人员);
            foreach (var sorceItem in sourceQYK.项目管理人员)
            {
                QYK人员 destItem = destQYK.项目管理人员.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (destItem != null)
                {
                    // Management staff merge only their base certificates.
                    sorceItem.基本证件.MergeQYK_SelectedItem<QYK附件>(destItem.基本证件);
                }
            }
            sourceQYK.授权委托人.MergeQYK_SelectedItem<QYK企业授权委托人>(destQYK.授权委托人);
            foreach (var sorceItem in sourceQYK.授权委托人)
            {
                QYK企业授权委托人 destItem = destQYK.授权委托人.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (destItem != null)
                {
                    // Agents, company performance and finance entries each merge only their 附件
                    // list.
                    sorceItem.附件.MergeQYK_SelectedItem<QYK附件>(destItem.附件);
                }
            }
            sourceQYK.企业业绩.MergeQYK_SelectedItem<QYK企业业绩>(destQYK.企业业绩);
            foreach (var sorceItem in sourceQYK.企业业绩)
            {
                QYK企业业绩 destItem = destQYK.企业业绩.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (destItem != null)
                {
                    sorceItem.附件.MergeQYK_SelectedItem<QYK附件>(destItem.附件);
                }
            }
            sourceQYK.财务状况.MergeQYK_SelectedItem<QYK企业财务状况>(destQYK.财务状况);
            foreach (var sorceItem in sourceQYK.财务状况)
            {
                QYK企业财务状况 destItem = destQYK.财务状况.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (destItem != null)
                {
                    sorceItem.附件.MergeQYK_SelectedItem<QYK附件>(destItem.附件);
                }
            }
            // The last four sections are merged at top level only. Their entries carry a single
            // attachment in their own fields rather than a nested list.
            sourceQYK.企业信誉.MergeQYK_SelectedItem<QYK企业信誉>(destQYK.企业信誉);
            sourceQYK.诉讼仲裁.MergeQYK_SelectedItem<QYK企业诉讼仲裁>(destQYK.诉讼仲裁);
            sourceQYK.其他投标证明材料.MergeQYK_SelectedItem<QYK企业其他投标证明材料>(destQYK.其他投标证明材料);
            sourceQYK.质量_环境_安全健康管管理体系.MergeQYK_SelectedItem<QYK企业质量_环境_安全健康管管理体系>(destQYK.质量_环境_安全健康管管理体系);
            return destQYK;
        }



        #endregion

        #region 初始化企业标准化库信息
        
        /// <summary>
        /// 根据企业库基础信息转成企业信息
        /// </summary>
        /// <param name="mainNode"></param>
        /// <returns></returns>
        public static QYK企业 InitQYKQYInfo(XmlNode mainNode)
        {
            #region 辅助变量
            // The input mainNode is expected to hold Main children told apart by their Type
            // attribute (A0, A1, A3, A5, A6, A7, A8, A10, A12). Each section below reads one or
            // more of them.
            QYK企业 destQYKQy = new QYK企业();//返回的最终企业库对象
            #endregion
            // Every required child element is dereferenced with .InnerText and no null check. A
            // missing element throws NullReferenceException, which the catch below turns into one
            // failure for the whole import.
            try
            {
                #region 获取企业主信息
                // If no Main element has Type A0, QYJBXXNode is null and the very next line
                // throws.
                XmlNode QYJBXXNode = mainNode.SelectSingleNode("Main[@Type='A0']");
                XmlNode DanWeiItem = QYJBXXNode.SelectSingleNode("DanWeiItem");
                destQYKQy.唯一标识 = DanWeiItem.SelectSingleNode("DanWeiGuid").InnerText;
                // The shared static DanWeiGuid is set here, before the other sections are parsed.
                // If a later section throws, DanWeiGuid still holds the new value even though no
                // company object is returned.
                DanWeiGuid = DanWeiItem.SelectSingleNode("DanWeiGuid").InnerText;
                destQYKQy.企业名称 = DanWeiItem.SelectSingleNode("DanWeiName").InnerText;
                // The title and the name both come from DanWeiName.
                destQYKQy.企业库标题 = DanWeiItem.SelectSingleNode("DanWeiName").InnerText;
                destQYKQy.统一社会信用代码 = DanWeiItem.SelectSingleNode("UnitOrgNum").InnerText;
                destQYKQy.网址 = DanWeiItem.SelectSingleNode("WebAddress").InnerText;
                destQYKQy.法定代表人姓名 = DanWeiItem.SelectSingleNode("FaRen").InnerText;
                destQYKQy.法定代表人技术职称 = DanWeiItem.SelectSingleNode("FaRenZhiCheng").InnerText;
                destQYKQy.成立日期 = DanWeiItem.SelectSingleNode("ChenLiTime").InnerText;
                destQYKQy.基本账户开户银行 = DanWeiItem.SelectSingleNode("BaoZhengJinBank").InnerText;
                destQYKQy.基本账户银行账号 = DanWeiItem.SelectSingleNode("BaoZhengJinAccount").InnerText;
                destQYKQy.注册资本 = DanWeiItem.SelectSingleNode("ZhuCeZiBen").InnerText;
                destQYKQy.经营范围 = DanWeiItem.SelectSingleNode("JinYingFanWei").InnerText;
                destQYKQy.联系人 = DanWeiItem.SelectSingleNode("LocalLianXiRen").InnerText;
                destQYKQy.联系电话 = DanWeiItem.SelectSingleNode("LocalTel").InnerText;
                destQYKQy.传真 = DanWeiItem.SelectSingleNode("LocalFax").InnerText;
                destQYKQy.安全许可证编号 = DanWeiItem.SelectSingleNode("AnQuanXuKeZhenNum").InnerText;
                destQYKQy.注册地址 = DanWeiItem.SelectSingleNode("AreaName").InnerText;
                destQYKQy.资质等级 = DanWeiItem.SelectSingleNode("MainZiZhiDengJi").InnerText;

                // Every DetailZheng child of DanWeiItem becomes one qualification entry, in
                // document order. Having none leaves 企业资质 empty.
                XmlNodeList XmlQYZZNodeList = DanWeiItem.SelectNodes("DetailZheng");
                QYK企业资质 qyzzItem = null;
                foreach (XmlNode xn in XmlQYZZNodeList)//获取企业资质
                {
                    XmlElement xe = (XmlElement)xn;
                    qyzzItem = new QYK企业资质();
                    // The PicItem child is optional. Without it, 唯一标识 keeps whatever value the
                    // QYK企业资质 constructor gives it.
                    if (xn.SelectSingleNode("PicItem") != null)
                    {
                        qyzzItem.唯一标识 = ((XmlElement)xn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");                           
                    }
                    // QYJBXXNode was selected by Type='A0', so strDataType is always "A0" here.
                    string strDataType =((XmlElement)QYJBXXNode).GetAttribute("Type");
                    string ClientGuid =DanWeiItem.SelectSingleNode("DanWeiGuid").InnerText;
                    qyzzItem.获取地址 = InitImgURL(strDataType, ClientGuid, xn);
                    qyzzItem.材料名称 = xe.GetAttribute("mc");
                    qyzzItem.有效期 = xe.GetAttribute("yxq");
                    qyzzItem.文件类型 = xe.GetAttribute("Type");

                    destQYKQy.企业资质.Add(qyzzItem);
                }
                #endregion
                #region   获取人员因子

                // These three nodes are looked up once and shared. A5 also feeds 企业业绩, and A7 also
                // feeds 企业信誉.
                XmlNode XMFZRInfo = mainNode.SelectSingleNode("Main[@Type='A1']");
                XmlNode RYYJInfo = mainNode.SelectSingleNode("Main[@Type='A5']");
                XmlNode QYHJInfo = mainNode.SelectSingleNode("Main[@Type='A7']");
                // Each leader gets only the performance records and awards whose guid field
                // matches that leader's PMGuid.
                G7QYKCollection<QYK人员> qyapfzrlist = InitQYK_XMFZR(XMFZRInfo, RYYJInfo, QYHJInfo);//对象初始化
                destQYKQy.项目负责人 = qyapfzrlist;

                XmlNode XMGLRYInfo = mainNode.SelectSingleNode("Main[@Type='A3']");
                G7QYKCollection<QYK人员> XMGLRYlist = InitQYK_XMGLRY(XMGLRYInfo, XMFZRInfo);
                destQYKQy.项目管理人员 = XMGLRYlist;
                // Agents are read from the same A3 node as management staff, and their duty and ID
                // number are filled in from the matching A1 leader.
                G7QYKCollection<QYK企业授权委托人> SQWTRlist = InitQYK_SQWTR(XMGLRYInfo, XMFZRInfo);
                destQYKQy.授权委托人 = SQWTRlist;

                //不在获取人员业绩,当做企业业绩
                G7QYKCollection<QYK企业业绩> YJYQlist = InitQYK_YJYQ(RYYJInfo);
                // The A5 node is read a second time here. Each YJItem therefore appears under its
                // leader's 业绩情况 and also as a company performance entry.
                destQYKQy.企业业绩 = YJYQlist;

                #endregion

                #region 财务状况
                // Each section builder calls SelectNodes on its node directly, so a missing Main
                // element for any section fails the whole import.
                XmlNode CWZKInfo = mainNode.SelectSingleNode("Main[@Type='A6']");
                G7QYKCollection<QYK企业财务状况> CWZKlist = InitQYK_CWZK(CWZKInfo);

                destQYKQy.财务状况 = CWZKlist;
                #endregion

                #region 企业信誉及奖惩
                // The same A7 node is passed again. InitQYK_QYXY takes every HJItem, including
                // awards already attached to leaders.
                G7QYKCollection<QYK企业信誉> QYXYlist = InitQYK_QYXY(QYHJInfo);
                destQYKQy.企业信誉 = QYXYlist;
                #endregion

                #region 诉讼仲裁
                XmlNode SSZCInfo = mainNode.SelectSingleNode("Main[@Type='A8']");
                G7QYKCollection<QYK企业诉讼仲裁> SSZClist = InitQYK_SSZC(SSZCInfo);

                destQYKQy.诉讼仲裁 = SSZClist;
                #endregion

                #region 质量，环境和职业健康安全管理体系
                XmlNode GRZSInfo = mainNode.SelectSingleNode("Main[@Type='A10']");
                G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> GRZSlist = InitQYK_ZLGLTX(GRZSInfo);

                destQYKQy.质量_环境_安全健康管管理体系 = GRZSlist;
                #endregion
                #region 其他投标证明材料
                XmlNode QTCLInfo = mainNode.SelectSingleNode("Main[@Type='A12']");
                G7QYKCollection<QYK企业其他投标证明材料> QTZMlist = InitQYK_QTCL(QTCLInfo);

                destQYKQy.其他投标证明材料 = QTZMlist;
                #endregion
            }
            catch (Exception ex)
            {
                // Only the caught exception's message is carried into the new exception, after a
                // fixed prefix. Its type and stack trace are not attached.
                throw new Exception("初始化企业信息失败：" + ex.Message);
            }
            // Reached only if every section parsed without an exception.
            return destQYKQy;
        }

        #region 初始化人员因子信息
        /// <summary>
        /// 项目负责人信息
        /// </summary>
        /// <param name="XMFZRInfo"></param>
        /// <param name="RYYJInfo"></param>
        /// <param name="QYHJInfo"></param>
        /// <returns></returns>
        private static G7QYKCollection<QYK人员> InitQYK_XMFZR(XmlNode XMFZRInfo, XmlNode RYYJInfo, XmlNode QYHJInfo)
        {
            // Builds project leaders from the PMItem children of the A1 node. For each leader it
            // pulls performance records from A5 and awards from A7, matched by the leader's guid,
            // and then adds the leader's own certificates.
            G7QYKCollection<QYK人员> destQYKQy = new G7QYKCollection<QYK人员>();
            try
            {
                #region 获取人员因子——项目负责人
                XmlNodeList XmlNodeXMFZR = XMFZRInfo.SelectNodes("PMItem");
                QYK人员 pmDEwnItem = null;
                foreach (XmlNode mainItem in XmlNodeXMFZR)
                {
                    pmDEwnItem = new QYK人员();
                    // This guid is the key used in the XPath filters below. It also becomes
                    // ClientGuid for the certificate URLs.
                    pmDEwnItem.唯一标识 = mainItem.SelectSingleNode("PMGuid").InnerText;
                    pmDEwnItem.姓名 = mainItem.SelectSingleNode("PMName").InnerText;
                    pmDEwnItem.年龄 = mainItem.SelectSingleNode("PMAge").InnerText;
                    pmDEwnItem.职务 = mainItem.SelectSingleNode("ZhiWu").InnerText;
                    pmDEwnItem.身份证号 = mainItem.SelectSingleNode("PMIDCardNo").InnerText;
                    pmDEwnItem.学历= mainItem.SelectSingleNode("XueLi").InnerText;
                    // Exactly one title entry is added, taken from ZhiCheng.
                    pmDEwnItem.职称情况.Add(new QYK人员职称
                    {
                        职称 = mainItem.SelectSingleNode("ZhiCheng").InnerText
                    });



                    #region 项目负责人人员所有业绩
                    // Selects only the YJItem elements whose PMGuid child text equals this
                    // leader's guid. If none match, 业绩情况 stays empty.
                    XmlNodeList XmlRYYJList = RYYJInfo.SelectNodes("YJItem[PMGuid='" + pmDEwnItem.唯一标识 + "']");
                    QYK人员业绩 yjItem = null;
                    foreach (XmlNode xn in XmlRYYJList)
                    {
                        yjItem = new QYK人员业绩();
                        // The role in each record is the leader's own ZhiCheng, not a value read
                        // from the record.
                        yjItem.承担职务 = mainItem.SelectSingleNode("ZhiCheng").InnerText;
                        yjItem.项目名称 = xn.SelectSingleNode("YJName").InnerText;
                        yjItem.交工日期 = xn.SelectSingleNode("JunGongDate").InnerText;
                        yjItem.开工日期 = xn.SelectSingleNode("KaiGongDate").InnerText;
                        yjItem.发包人名称 = xn.SelectSingleNode("JianSheDanWei").InnerText;
                        yjItem.项目所在地 = xn.SelectSingleNode("BiaoDuanAddress").InnerText;
                        // The amount is stored as text, e.g. price "120" and unit "X" give
                        // "120(X)". Both elements must exist.
                        yjItem.合同金额 = xn.SelectSingleNode("ZhongBiaoPrice").InnerText
                            +"("+ xn.SelectSingleNode("ZhongBiaoPriceDW").InnerText +")";

                        yjItem.工程规模 = xn.SelectSingleNode("BiaoDuanSize").InnerText;




                       // Each DetailZheng child of a record becomes one attachment, with its URL
                       // built from that element's children.
                       XmlNodeList XmlNodeXMFZRYJList = xn.SelectNodes("DetailZheng");
                        QYK附件 qyfjItem = null;
                        foreach (XmlNode axn in XmlNodeXMFZRYJList)
                        {
                            XmlElement axe = (XmlElement)axn;
                            qyfjItem = new QYK附件();
                            qyfjItem.材料名称 = axe.GetAttribute("mc");
                            qyfjItem.有效期 = axe.GetAttribute("yxq");
                            qyfjItem.文件类型 = axe.GetAttribute("Type");

                            // strDataType is the Type attribute of the A5 node.
                            string strDataType= ((XmlElement)RYYJInfo).GetAttribute("Type");
                            string ClientGuid= xn.SelectSingleNode("YJGuid").InnerText;
                            qyfjItem.获取地址 = InitImgURL(strDataType, ClientGuid, axn);
                            yjItem.附件.Add(qyfjItem);
                        }
                        pmDEwnItem.业绩情况.Add(yjItem);
                    }
                    #endregion
                    #region 项目负责人人员荣誉
                    // Awards are matched on HJPgGuid. The trailing space after the predicate is
                    // ignored by XPath.
                    XmlNodeList nodeRYList = QYHJInfo.SelectNodes("HJItem[HJPgGuid='" + pmDEwnItem.唯一标识 + "'] ");
                    QYK人员获奖情况 hjItem = null;
                    foreach (XmlNode sonItem in nodeRYList)
                    {
                        hjItem = new QYK人员获奖情况();
                        hjItem.唯一标识 = sonItem.SelectSingleNode("HJGuid").InnerText;
                        hjItem.奖项名称 = sonItem.SelectSingleNode("HJName").InnerText;
                        // Only the first DetailZheng of an award is used, and its fields are
                        // copied onto the award object itself.
                        XmlNode XmlNodeHJZS = sonItem.SelectSingleNode("DetailZheng");
                        // An award with no DetailZheng keeps only its guid and name, and 获取地址 is
                        // not set.
                        if (XmlNodeHJZS != null)
                        {
                            XmlElement xeHJ = (XmlElement)XmlNodeHJZS;
                            hjItem.材料名称 = xeHJ.GetAttribute("mc");
                            hjItem.有效期 = xeHJ.GetAttribute("yxq");
                            hjItem.文件类型 = xeHJ.GetAttribute("Type");
                            string strDataType= ((XmlElement)QYHJInfo).GetAttribute("Type");
                            string ClientGuid=hjItem.唯一标识;
                            hjItem.获取地址 = InitImgURL(strDataType, ClientGuid, XmlNodeHJZS);
                        }
                        pmDEwnItem.获奖情况.Add(hjItem);
                    }

                    #endregion
                    #region 项目负责人人员基本证件
                    // The leader's own DetailZheng children become base certificates. A
                    // certificate with a PicItem takes that PicItem's FileGuid as its 唯一标识.
                    XmlNodeList XmlNodeXMFZRFJList = mainItem.SelectNodes("DetailZheng");
                    QYK附件 qyfjItem2 = null;
                    foreach (XmlNode axn in XmlNodeXMFZRFJList)
                    {
                        XmlElement axe = (XmlElement)axn;
                        qyfjItem2 = new QYK附件();
                        qyfjItem2.材料名称 = axe.GetAttribute("mc");
                        qyfjItem2.有效期 = axe.GetAttribute("yxq");
                        qyfjItem2.文件类型 = axe.GetAttribute("Type");
                        if (axn.SelectSingleNode("PicItem") != null)
                        {
                            qyfjItem2.唯一标识 =  ((XmlElement)axn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                        }
                        string strDataType = ((XmlElement)XMFZRInfo).GetAttribute("Type");
                        string ClientGuid = pmDEwnItem.唯一标识;
                        qyfjItem2.获取地址 = InitImgURL(strDataType, ClientGuid, axn);
                        pmDEwnItem.基本证件.Add(qyfjItem2);
                    }
                    #endregion
                    destQYKQy.Add(pmDEwnItem);
                }
                #endregion
            }
            catch (Exception)
            {
                // Rethrows unchanged. The message prefix is added by the caller, InitQYKQYInfo.
                throw;
            }
            return destQYKQy;
        }
        /// <summary>
        /// 项目管理人员信息
        /// </summary>
        /// <param name="XMGLRYInfo"></param>
        /// <param name="XMFZRInfo"></param>
        /// <returns></returns>
        private static G7QYKCollection<QYK人员> InitQYK_XMGLRY(XmlNode XMGLRYInfo, XmlNode XMFZRInfo)
        {
            G7QYKCollection<QYK人员> destQYKQy = new G7QYKCollection<QYK人员>();

            try
            {
                #region 获取人员因子——项目管理人员
                // Management staff come from the XMItem children of the A3 node. Only guid, name,
                // duty, one title and certificates are read, with no age, ID number, records or
                // awards.
                XmlNodeList XmlNodeXMGLRY = XMGLRYInfo.SelectNodes("XMItem");
                QYK人员 pmDEwnItem = null;
                foreach (XmlNode mainItem in XmlNodeXMGLRY)
                {
                    pmDEwnItem = new QYK人员();
                    // The guid is XMGLPMGuid. The same value becomes the 唯一标识 of the matching
                    // agent built in InitQYK_SQWTR.
                    pmDEwnItem.唯一标识 = mainItem.SelectSingleNode("XMGLPMGuid").InnerText;
                    pmDEwnItem.姓名 = mainItem.SelectSingleNode("XMGLPMName").InnerText;
                    pmDEwnItem.职务 = mainItem.SelectSingleNode("ZhiWu").InnerText;

                    pmDEwnItem.职称情况.Add(new QYK人员职称
                    {
                        职称 = mainItem.SelectSingleNode("ZhiCheng").InnerText
                    });
                    #region 项目管理人员人员基本证件
                    XmlNodeList XmlNodeXMFZRFJList = mainItem.SelectNodes("DetailZheng");
                    QYK附件 qyfjItem2 = null;
                    foreach (XmlNode axn in XmlNodeXMFZRFJList)
                    {
                        XmlElement axe = (XmlElement)axn;
                        qyfjItem2 = new QYK附件();
                        qyfjItem2.材料名称 = axe.GetAttribute("mc");
                        qyfjItem2.有效期 = axe.GetAttribute("yxq");

                        qyfjItem2.文件类型 = axe.GetAttribute("Type");
                        if (axn.SelectSingleNode("PicItem") != null)
                        {
                            qyfjItem2.唯一标识 = ((XmlElement)axn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");

                        }
                        // strDataType is the Type of the A3 node.
                        string strDataType = ((XmlElement)XMGLRYInfo).GetAttribute("Type");
                        string ClientGuid = pmDEwnItem.唯一标识;
                        qyfjItem2.获取地址 = InitImgURL(strDataType, ClientGuid, axn);

                        pmDEwnItem.基本证件.Add(qyfjItem2);
                    }
                    #endregion
                    destQYKQy.Add(pmDEwnItem);
                }
                #endregion
            }
            catch (Exception)
            {
                // Rethrows unchanged for InitQYKQYInfo to wrap.
                throw;
            }
            return destQYKQy;
        }

        /// <summary>
        /// 授权委托人
        /// </summary>
        /// <param name="SQWTRInfo"></param>
        /// <param name="XMFZRInfo"></param>
        /// <returns></returns>
        private static G7QYKCollection<QYK企业授权委托人> InitQYK_SQWTR(XmlNode SQWTRInfo, XmlNode XMFZRInfo)
        {
            G7QYKCollection<QYK企业授权委托人> destQYKQy = new G7QYKCollection<QYK企业授权委托人>();
            try
            {
                #region 获取人员因子——授权委托人
                // Reads the same XMItem elements as InitQYK_XMGLRY, so every management staff
                // member also becomes an agent with the same guid and name.
                XmlNodeList XmlNodeXMGLRY = SQWTRInfo.SelectNodes("XMItem");
                QYK企业授权委托人 pmDEwnItem = null;
                foreach (XmlNode mainItem in XmlNodeXMGLRY)
                {
                    pmDEwnItem = new QYK企业授权委托人();
                    pmDEwnItem.唯一标识 = mainItem.SelectSingleNode("XMGLPMGuid").InnerText;
                    pmDEwnItem.姓名 = mainItem.SelectSingleNode("XMGLPMName").InnerText;
                    // Looks for the A1 leader whose PMGuid equals this person's guid. With no
                    // match, 职务 and 身份证号 are left unset.
                    XmlNode XmlNodeXMFZR = XMFZRInfo.SelectSingleNode("PMItem[PMGuid='" + pmDEwnItem.唯一标识 + "']");
                    if (XmlNodeXMFZR != null)
                    {
                        // The null-conditional reads mean a matched leader lacking ZhiWu or
                        // PMIDCardNo yields null here instead of an exception.
                        pmDEwnItem.职务 = XmlNodeXMFZR.SelectSingleNode("ZhiWu")?.InnerText;
                        pmDEwnItem.身份证号 = XmlNodeXMFZR.SelectSingleNode("PMIDCardNo")?.InnerText;
                    }
                    #region 授权委托人基本证件
                    XmlNodeList XmlNodeXMFZRFJList = mainItem.SelectNodes("DetailZheng");
                    QYK附件 qyfjItem2 = null;
                    foreach (XmlNode axn in XmlNodeXMFZRFJList)
                    {
                        XmlElement axe = (XmlElement)axn;
                        qyfjItem2 = new QYK附件();
                        qyfjItem2.材料名称 = axe.GetAttribute("mc");
                        qyfjItem2.有效期 = axe.GetAttribute("yxq");
                        qyfjItem2.文件类型 = axe.GetAttribute("Type");
                        if (axn.SelectSingleNode("PicItem") != null)
                        {
                            qyfjItem2.唯一标识 = ((XmlElement)axn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");

                        }
                        // URLs use the Type of the A3 node passed as SQWTRInfo, not the A1 node.
                        string strDataType = ((XmlElement)SQWTRInfo).GetAttribute("Type");
                        string ClientGuid = pmDEwnItem.唯一标识;
                        qyfjItem2.获取地址 = InitImgURL(strDataType, ClientGuid, axn);

                        pmDEwnItem.附件.Add(qyfjItem2);
                    }
                    #endregion
                    destQYKQy.Add(pmDEwnItem);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            return destQYKQy;
        }
        /// <summary>
        /// 专职人员和技术人员的业绩信息,已经被弃用
        /// </summary>
        /// <param name="RYYJInfo"></param>
        /// <param name="XMFZRInfo"></param>
        /// <returns></returns>
        private static G7QYKCollection<QYK人员业绩> InitQYK_RYYJ(XmlNode RYYJInfo, XmlNode XMFZRInfo)
        {
            // Builds person performance records from every YJItem in the A5 node. Only records
            // whose PMGuid matches a PMItem in the A1 node are kept.
            G7QYKCollection<QYK人员业绩> destQYKQy = new G7QYKCollection<QYK人员业绩>();
            try
            {
                #region 专职人员业绩情况
                XmlNodeList XmlNodeRYYJ = RYYJInfo.SelectNodes("YJItem");
                QYK人员业绩 YJItem = null;
                foreach (XmlNode mainItem in XmlNodeRYYJ)
                {
                    string PMGuid = mainItem.SelectSingleNode("PMGuid").InnerText;
                    XmlNode XmlNodeXMFZR = XMFZRInfo.SelectSingleNode("PMItem[PMGuid='" + PMGuid + "'] ");
                    if (XmlNodeXMFZR != null)
                    {
                        YJItem = new QYK人员业绩();
                        YJItem.唯一标识 = mainItem.SelectSingleNode("YJGuid").InnerText;
                        // The role comes from the matched leader's ZhiCheng.
                        YJItem.承担职务 = XmlNodeXMFZR.SelectSingleNode("ZhiCheng").InnerText;
                        YJItem.项目名称 = mainItem.SelectSingleNode("YJName").InnerText;
                        YJItem.项目所在地 = mainItem.SelectSingleNode("BiaoDuanAddress").InnerText;
                        // Unlike the leader-level and company records, no dates, client or scale
                        // are read here.
                        YJItem.合同金额 = mainItem.SelectSingleNode("ZhongBiaoPrice").InnerText
                                        + "(" + mainItem.SelectSingleNode("ZhongBiaoPriceDW").InnerText + ")";

                        #region 各个员工业绩中的附件
                        XmlNodeList XmlZhengsNodeList = mainItem.SelectNodes("DetailZheng");
                        QYK附件 qyfjItem = null;
                        foreach (XmlNode xn in XmlZhengsNodeList)
                        {
                            XmlElement xe = (XmlElement)xn;
                            qyfjItem = new QYK附件();
                            qyfjItem.材料名称 = xe.GetAttribute("mc");
                            qyfjItem.有效期 = xe.GetAttribute("yxq");
                            qyfjItem.文件类型 = xe.GetAttribute("Type");

                            // An attachment with a PicItem takes that FileGuid as its 唯一标识.
                            if (xn.SelectSingleNode("PicItem") != null)
                            {
                                qyfjItem.唯一标识 = ((XmlElement)xn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");

                            }
                            string strDataType = ((XmlElement)RYYJInfo).GetAttribute("Type");
                            // ClientGuid is the record's YJGuid.
                            string ClientGuid = YJItem.唯一标识;
                            qyfjItem.获取地址 = InitImgURL(strDataType, ClientGuid, xn);

                            YJItem.附件.Add(qyfjItem);
                        }
                        #endregion
                        destQYKQy.Add(YJItem);
                    }
                }
                #endregion



            }
            catch (Exception)
            {
                throw;
            }
            return destQYKQy;
        }
        #endregion

        #region   财务状况



        private static G7QYKCollection<QYK企业财务状况> InitQYK_CWZK(XmlNode CWZKInfo)
        {

            G7QYKCollection<QYK企业财务状况> destQYKQyTMP = new G7QYKCollection<QYK企业财务状况>();
            try
            {
                #region 获取企业财务状况
                // Each CWItem becomes one finance entry, with all of its DetailZheng children as
                // attachments.
                XmlNodeList XmlNodeCWZK = CWZKInfo.SelectNodes("CWItem");
                QYK企业财务状况 cwzkItem = null;
                foreach (XmlNode mainItem in XmlNodeCWZK)
                {
                    cwzkItem = new QYK企业财务状况();
                    cwzkItem.唯一标识 = mainItem.SelectSingleNode("CWGuid").InnerText;
                    // The year is kept as text, which matters for the sort below.
                    cwzkItem.年份 = mainItem.SelectSingleNode("CWYear").InnerText;
                    cwzkItem.说明 = mainItem.SelectSingleNode("BeiZhu").InnerText;

                    XmlNodeList XmlZhengsNodeList = mainItem.SelectNodes("DetailZheng");
                    QYK附件 qyfjItem = null;
                    foreach (XmlNode xn in XmlZhengsNodeList)
                    {
                        XmlElement xe = (XmlElement)xn;
                        qyfjItem = new QYK附件();
                        qyfjItem.材料名称 = xe.GetAttribute("mc");
                        qyfjItem.有效期 = xe.GetAttribute("yxq");
                        qyfjItem.文件类型 = xe.GetAttribute("Type");
                        if (xn.SelectSingleNode("PicItem") != null)
                        {
                            qyfjItem.唯一标识 = ((XmlElement)xn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");

                        }
                        // strDataType is the Type of the A6 node.
                        string strDataType = ((XmlElement)CWZKInfo).GetAttribute("Type");
                        string ClientGuid = cwzkItem.唯一标识;
                        qyfjItem.获取地址 = InitImgURL(strDataType, ClientGuid, xn);
                        cwzkItem.附件.Add(qyfjItem);
                    }
                    destQYKQyTMP.Add(cwzkItem);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            // Sorting happens after the loop and outside the try. The year is compared as a
            // string, not a number: "2022", "2019", "2021" come out as "2022", "2021", "2019".
            // Equal years keep document order because OrderByDescending is stable.
            G7QYKCollection<QYK企业财务状况> destQYKQy = new G7QYKCollection<QYK企业财务状况>(destQYKQyTMP.OrderByDescending(p => p.年份));
            return destQYKQy;
        }
        #endregion

        #region   企业业绩
       
        private static G7QYKCollection<QYK企业业绩> InitQYK_YJYQ(XmlNode YJYQInfo)
        {
            G7QYKCollection<QYK企业业绩> destQYKQy = new G7QYKCollection<QYK企业业绩>();
            try
            {
                #region 获取企业业绩
                // Each YJItem of the A5 node becomes a company performance entry. Every record is
                // kept, whether or not its leader exists in A1.
                XmlNodeList XmlNodeYJYQ = YJYQInfo.SelectNodes("YJItem");
                QYK企业业绩 YJItem = null;
                foreach (XmlNode mainItem in XmlNodeYJYQ)
                {
                    YJItem = new QYK企业业绩();
                    YJItem.唯一标识 = mainItem.SelectSingleNode("YJGuid").InnerText;
                    YJItem.项目名称 = mainItem.SelectSingleNode("YJName").InnerText;
                    YJItem.项目所在地 = mainItem.SelectSingleNode("BiaoDuanAddress").InnerText;
                    YJItem.所属单位 = mainItem.SelectSingleNode("JianSheDanWei").InnerText;
                    // 所属单位 and 发包人名称 are both filled from JianSheDanWei.
                    YJItem.发包人名称 = mainItem.SelectSingleNode("JianSheDanWei").InnerText;
                    // PMName must be present in every record, or the import fails.
                    YJItem.项目负责人 = mainItem.SelectSingleNode("PMName").InnerText;
                    YJItem.合同金额 = mainItem.SelectSingleNode("ZhongBiaoPrice").InnerText
                        + "(" + mainItem.SelectSingleNode("ZhongBiaoPriceDW").InnerText + ")";
                    // 项目描述 takes the BiaoDuanSize text.
                    YJItem.项目描述= mainItem.SelectSingleNode("BiaoDuanSize").InnerText;
                    YJItem.交工日期 = mainItem.SelectSingleNode("JunGongDate").InnerText;
                    YJItem.开工日期 = mainItem.SelectSingleNode("KaiGongDate").InnerText;
                    XmlNodeList XmlZhengsNodeList = mainItem.SelectNodes("DetailZheng");
                    QYK附件 qyfjItem = null;
                    foreach (XmlNode xn in XmlZhengsNodeList)
                    {
                        XmlElement xe = (XmlElement)xn;
                        qyfjItem = new QYK附件();
                        qyfjItem.材料名称 = xe.GetAttribute("mc");
                        qyfjItem.有效期 = xe.GetAttribute("yxq");
                        qyfjItem.文件类型 = xe.GetAttribute("Type");
                        if (xn.SelectSingleNode("PicItem") != null)
                        {
                            qyfjItem.唯一标识 = ((XmlElement)xn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");

                        }
                        // strDataType is the A5 Type, and ClientGuid is the record's YJGuid.
                        string strDataType = ((XmlElement)YJYQInfo).GetAttribute("Type");
                        string ClientGuid = YJItem.唯一标识;
                        qyfjItem.获取地址 = InitImgURL(strDataType, ClientGuid, xn);
                        YJItem.附件.Add(qyfjItem);
                    }
                    destQYKQy.Add(YJItem);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            return destQYKQy;
        }
        #endregion

        #region 企业信誉
        private static G7QYKCollection<QYK企业信誉> InitQYK_QYXY(XmlNode QYXYInfo)
        {
            G7QYKCollection<QYK企业信誉> destQYKQy = new G7QYKCollection<QYK企业信誉>();
            try
            {
                #region 获取企业信誉及奖惩
                // Takes every HJItem with no guid filter, so awards linked to a person are
                // included too.
                XmlNodeList XmlNodeCWZK = QYXYInfo.SelectNodes("HJItem");
                QYK企业信誉 qyzzItem = null;
                foreach (XmlNode mainItem in XmlNodeCWZK)
                {
                    qyzzItem = new QYK企业信誉();
                    qyzzItem.唯一标识 = mainItem.SelectSingleNode("HJGuid").InnerText;
                    // The date is copied as raw text from shdate.
                    qyzzItem.发生日期 = mainItem.SelectSingleNode("shdate").InnerText;
                    qyzzItem.项目名称 = mainItem.SelectSingleNode("AwardProject").InnerText;
                    qyzzItem.证书名称 = mainItem.SelectSingleNode("HJName").InnerText;

                    #region 证书附件
                    // Only the first DetailZheng is read. Its fields are stored on the entry
                    // itself, and 获取地址 stays unset when there is none.
                    XmlNode xcert = mainItem.SelectSingleNode("DetailZheng");
                    if (xcert != null)
                    {
                        XmlElement qyfjItem = (XmlElement)xcert;
                        qyzzItem.材料名称 = qyfjItem.GetAttribute("mc");
                        qyzzItem.有效期 = qyfjItem.GetAttribute("yxq");
                        qyzzItem.文件类型 = qyfjItem.GetAttribute("Type");
                        string strDataType = ((XmlElement)QYXYInfo).GetAttribute("Type");
                        string ClientGuid = qyzzItem.唯一标识;
                        qyzzItem.获取地址 = InitImgURL(strDataType, ClientGuid, xcert);
                    }

                    #endregion

                    destQYKQy.Add(qyzzItem);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            return destQYKQy;
        }
        #endregion

        #region    诉讼仲裁
        private static G7QYKCollection<QYK企业诉讼仲裁> InitQYK_SSZC(XmlNode SSZCInfo)
        {
            G7QYKCollection<QYK企业诉讼仲裁> destQYKQy = new G7QYKCollection<QYK企业诉讼仲裁>();
            try
            {
                #region 获取企业诉讼仲裁
                // Each SSItem becomes one litigation entry holding its guid and the BeiZhu text.
                XmlNodeList XmlNodeSSZC = SSZCInfo.SelectNodes("SSItem");
                QYK企业诉讼仲裁 ssItem = null;
                foreach (XmlNode mainItem in XmlNodeSSZC)
                {
                    ssItem = new QYK企业诉讼仲裁();
                    ssItem.唯一标识 = mainItem.SelectSingleNode("SSGuid").InnerText;
                    ssItem.诉讼仲裁说明 = mainItem.SelectSingleNode("BeiZhu").InnerText;

                    #region 获取附件
                    // As with reputation entries, only the first DetailZheng is used.
                    XmlNode xnZheng = mainItem.SelectSingleNode("DetailZheng");
                    if (xnZheng != null)
                    {
                        XmlElement qyfjItem = (XmlElement)xnZheng;
                        ssItem.材料名称 = qyfjItem.GetAttribute("mc");
                        ssItem.有效期 = qyfjItem.GetAttribute("yxq");
                        ssItem.文件类型 = qyfjItem.GetAttribute("Type");
                        string strDataType = ((XmlElement)SSZCInfo).GetAttribute("Type");
                        string ClientGuid = ssItem.唯一标识;
                        ssItem.获取地址 = InitImgURL(strDataType, ClientGuid, xnZheng);
                    }
                    #endregion
                    destQYKQy.Add(ssItem);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            return destQYKQy;
        }
        #endregion
        #region   质量，环境和职业健康安全管理体系
        private static G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> InitQYK_ZLGLTX(XmlNode GRZSInfo)
        {
            G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> destQYKQy = new G7QYKCollection<QYK企业质量_环境_安全健康管管理体系>();
            try
            {
                #region 获取质量，环境和职业健康安全管理体系
                // Each ZhengItem of the A10 node becomes one management-system entry.
                XmlNodeList XmlNodeCWZK = GRZSInfo.SelectNodes("ZhengItem");
                QYK企业质量_环境_安全健康管管理体系 qualityItem = null;
                foreach (XmlNode mainItem in XmlNodeCWZK)
                {
                    qualityItem = new QYK企业质量_环境_安全健康管管理体系();
                    qualityItem.唯一标识 = mainItem.SelectSingleNode("ZhengGuid").InnerText;
                    qualityItem.证书名称 = mainItem.SelectSingleNode("ZhengShuName").InnerText;

                    // A missing DetailZheng leaves the attachment fields and URL unset.
                    XmlNode xnCert= mainItem.SelectSingleNode("DetailZheng");
                    if (xnCert != null)
                    {
                        XmlElement qyfjItem = (XmlElement)xnCert;
                        qualityItem.材料名称 = qyfjItem.GetAttribute("mc");
                        qualityItem.有效期 = qyfjItem.GetAttribute("yxq");
                        qualityItem.文件类型 = qyfjItem.GetAttribute("Type");
                        string strDataType = ((XmlElement)GRZSInfo).GetAttribute("Type");
                        string ClientGuid = qualityItem.唯一标识;
                        qualityItem.获取地址 = InitImgURL(strDataType, ClientGuid, xnCert);
                    }

                    destQYKQy.Add(qualityItem);
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            return destQYKQy;
        }
        #endregion

        #region 其他投标证明材料
        private static G7QYKCollection<QYK企业其他投标证明材料> InitQYK_QTCL(XmlNode QTCLInfo)
        {
            G7QYKCollection<QYK企业其他投标证明材料> destQYKQy = new G7QYKCollection<QYK企业其他投标证明材料>();
            try
            {

                #region 获取其他投标证明材料
                // The output has one entry per DetailZheng, not one per ZMItem. A ZMItem with no
                // DetailZheng produces nothing.
                XmlNodeList XmlNodeCWZK = QTCLInfo.SelectNodes("ZMItem");
                QYK企业其他投标证明材料 qytbzmclItem = null;
                foreach (XmlNode mainItem in XmlNodeCWZK)
                {
                    //项目文档，针对个人类型的其他证明材料
                    XmlNodeList XmlZhengsNodeList = mainItem.SelectNodes("DetailZheng");
                    foreach (XmlNode xn in XmlZhengsNodeList)
                    {
                        XmlElement xe = (XmlElement)xn;
                        qytbzmclItem = new QYK企业其他投标证明材料();
                        // The default id is ZMGuid followed by the attachment Type, e.g. "g1" and
                        // "T" give "g1T". This keeps several attachments of one ZMItem apart.
                        qytbzmclItem.唯一标识 = mainItem.SelectSingleNode("ZMGuid").InnerText + xe.GetAttribute("Type");
                        // Every entry from the same ZMItem repeats its ZhengMingName.
                        qytbzmclItem.名称= mainItem.SelectSingleNode("ZhengMingName").InnerText;
                        qytbzmclItem.材料名称 = xe.GetAttribute("mc");
                        qytbzmclItem.有效期 = xe.GetAttribute("yxq");
                        qytbzmclItem.文件类型 = xe.GetAttribute("Type");
                        if (xn.SelectSingleNode("PicItem") != null)
                        {
                            // When a PicItem exists, its FileGuid replaces the composed id.
                            qytbzmclItem.唯一标识 = ((XmlElement)xn.SelectSingleNode("PicItem")).GetAttribute("FileGuid");

                        }
                        string strDataType = ((XmlElement)QTCLInfo).GetAttribute("Type");
                        // ClientGuid is whichever id the entry ended up with.
                        string ClientGuid = qytbzmclItem.唯一标识;
                        qytbzmclItem.获取地址 = InitImgURL(strDataType, ClientGuid, xn);
                        destQYKQy.Add(qytbzmclItem);
                    }
                }
                #endregion
            }
            catch (Exception)
            {
                throw;
            }
            return destQYKQy;
        }
		#endregion

		#region 辅助函数



        /// <summary>
        /// InI配置文件的路径
        /// </summary>
        private static string Ini = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, "ini");

		/// <summary>
		/// 微企服务地址
		/// </summary>
		public static string BaseUrl = IniHelper.Get(Ini, "ImgViewer_ServerURL", "http://203.0.113.10:81/webservice/showziliao.aspx?");

        /// <summary>
        /// 拼接图片访问地址
        /// </summary>
        /// <param name="mainNodeType">主节点类型</param>
        /// <param name="client_Guid">对象标识</param>
        /// <param name="sonItem">xml节点</param>
        /// <returns></returns>
        static string InitImgURL(string mainNodeType, string client_Guid, XmlNode sonItem)
        {
            // Builds a link from BaseUrl plus one query pair per child of sonItem. A node with no
            // children gives an empty string.
            if (sonItem.ChildNodes.Count < 1)
            {
                return "";
            }
            else
            {
                // BaseUrl is read from the ini file whose path is the executing assembly's
                // location with its extension changed to "ini". Static initializers run in textual
                // order, so Ini is set before BaseUrl reads it. The value is fixed at type
                // initialization unless code reassigns the public field.
                string strMainUrl = BaseUrl;
                int x = 0;
                // The sonItem's own Type attribute is the key for every pair.
                string type=((XmlElement)sonItem).GetAttribute("Type");
                foreach (XmlNode mainItem in sonItem.ChildNodes)
                {
                    // Every child must be an element. A text or comment child makes this cast
                    // throw InvalidCastException.
                    XmlElement xe = (XmlElement)mainItem;
                    x++;
                    // The first pair is appended straight to BaseUrl with no separator, so BaseUrl
                    // must already end where a query pair can start. Concatenating null adds
                    // nothing. Example: Type "T" with children whose FileID values are "1" and "2"
                    // gives BaseUrl + "T=1&T=2".
                    strMainUrl = strMainUrl + (x != 1 ? "&" : null) + type +"=" + xe.GetAttribute("FileID");
                }
                return strMainUrl;

            }
        }


        /// <summary>
        /// 根据附近节点获取其fileid属性
        /// </summary>
        /// <param name="sonItem"></param>
        /// <returns></returns>
        static string InitFileID(XmlNode sonItem)
        {
            // Returns the FileID attribute of the first PicItem child, or an empty string when the
            // node has no children. If the node has children but no PicItem, the cast yields null
            // and the GetAttribute call throws NullReferenceException.
            if (sonItem.ChildNodes.Count < 1)
            {
                return "";
            }
            else
                return ((XmlElement)sonItem.SelectSingleNode("PicItem")).GetAttribute("FileID");
        }

        #endregion

        #endregion
    }
}

/*
 * Turns an XML document with sections selected as Main[@Type='A0'] through Main[@Type='A12'] into
 * one QYK企业 object, and builds a signed viewer URL for each attachment it finds. InitQYKQYInfo
 * reads the A0 unit item first and stores the unit guid and unit type in two static properties. It
 * then passes the other section nodes to helpers, and the three-argument InitImgURL reads those
 * statics together with BaseUrl and _SN. Every URL is signed by GetValidateCode and changeString.
 * MergeQYKItem calls MergeQYK_SelectedItem on each section collection and on the attachment lists
 * of entries that match by 唯一标识.
 */
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using static DALMELIO.Framework.ServiceManager;
using System;
using System.Linq;
using System.Text;
using System.Xml;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 企业库参数设置
    /// </summary>
    public static class QYKUtilHelper
    {
        #region 1 企业库属性

        /// <summary>
        /// Unit guid: the text before '★' in the A0 DanWeiGuid. InitQYKQYInfo writes it and the
        /// three-argument InitImgURL reads it. Because it is static, it keeps the value from the
        /// most recent InitQYKQYInfo call, and every URL built later uses that value.
        /// </summary>
        public static string DanWeiGuid { set; get; }

        /// <summary>
        /// Unit type: the text after the first '★' in the A0 DanWeiGuid. It is written and read the
        /// same way as DanWeiGuid and goes into the DanWeiType query parameter of every attachment
        /// URL.
        /// </summary>
        public static string Node_DanWeiType { set; get; }

        /// <summary>
        /// 生成验证码
        /// </summary>
        public static string GetValidateCode(string OrgData, string sn)
        {
            // The data is wrapped between the fixed markers "**", "00" and "##" before hashing, so
            // the same OrgData and sn always give the same code. Changing a marker, the order of
            // the parts or the case step below changes every code produced.
            string ValidateKey = "**" + OrgData + "00" + sn + "##";
            // Lowercasing happens before changeString, so the characters that get swapped are
            // already lowercase.
            string ResultStr = MD5Helper.CreateMD5Hash(ValidateKey).ToLower();
            string NewMD5Str = changeString(ResultStr);
            byte[] b = Encoding.UTF8.GetBytes(NewMD5Str);
            // changeString always returns 32 characters. If they are single-byte characters, as
            // hex digest text is, the 32 bytes encode to 44 Base64 characters ending in one '='.
            return Convert.ToBase64String(b);
        }

        /// <summary>
        /// 生成图片查看地址
        /// </summary>
        public static string InitImgURL(string baseUrl, string danWeiGuid, string clientGuid, string danWeiType, string type, string fileCode, string fileGuid, string stampTime, string sn)
        {
            // The signed text is exactly this string, so the validation code covers SoftName
            // through StampTime in this order. Reordering, renaming or adding a field changes the
            // signature. For example, danWeiGuid "d1" and clientGuid "c1" give
            // "SoftName=BRALETOR&DanWeiGuid=d1&ClientGuid=c1&DanWeiType=…" with the values
            // inserted exactly as passed.
            string postParam = "SoftName=BRALETOR" + "&DanWeiGuid=" + danWeiGuid + "&ClientGuid=" + clientGuid
                + "&DanWeiType=" + danWeiType + "&Type=" + type + "&FileCode=" + fileCode
                + "&FileGuid=" + fileGuid + "&StampTime=" + stampTime;
            LoggerFacade.Error("----------8.1-----------");
            // sn takes part in the hash but does not appear in the URL, so the p value can only be
            // reproduced by code that holds the same sn.
            string validateCodeStr = GetValidateCode(postParam, sn);
            LoggerFacade.Error("----------8.2-----------");
            // baseUrl is joined to the parameters with no separator, so it must already end with
            // "?" or "&"; the value read into BaseUrl below ends with "?". The p parameter comes
            // last and is not part of the signed text.
            return baseUrl + postParam + "&p=" + validateCodeStr;
        }

        /// <summary>
        /// MD5 CODE 转换
        /// </summary>
        private static string changeString(string OrgData)
        {
            // The input must have at least 32 characters, or the index reads below throw
            // IndexOutOfRangeException. Characters after index 31 are dropped.
            char[] charArr = OrgData.ToArray();
            char[] NewcharArr = new char[32];
            // Swaps the first two and last two characters, each pair reversed. For example,
            // "0123456789abcdef0123456789abcdef" becomes "fe23456789abcdef0123456789abcd10".
            NewcharArr[0] = charArr[31];
            NewcharArr[1] = charArr[30];
            // Indexes 2 to 29, the middle 28 characters, are copied unchanged.
            for (int i = 2; i < 30; i++)
            {
                NewcharArr[i] = charArr[i];
            }
            NewcharArr[30] = charArr[1];
            NewcharArr[31] = charArr[0];
            return new string(NewcharArr);
        }
        #endregion
        #region 同步企业库设置

        /// <summary>
        /// 合并企业库设置（只限选中的项目）
        /// </summary>
        public static QYK企业 MergeQYKItem(QYK企业 sourceQYK, QYK企业 destQYK)
        {
            // Each section runs the collection-level MergeQYK_SelectedItem first. The loops after
            // it then walk sourceQYK's collection as it is after that call.
            sourceQYK.企业资质.MergeQYK_SelectedItem<QYK企业资质>(destQYK.企业资质);

            sourceQYK.项目负责人.MergeQYK_SelectedItem<QYK人员>(destQYK.项目负责人);
            // Pairs each source person with the destination person that has the same 唯一标识, then
            // merges certificates, performance and awards one list at a time. Source persons with
            // no match are skipped.
            foreach (QYK人员 sorceItem in sourceQYK.项目负责人)
            {
                QYK人员 foundItem = destQYK.项目负责人.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (foundItem != null)
                {
                    sorceItem.基本证件.MergeQYK_SelectedItem<QYK附件>(foundItem.基本证件);
                    sorceItem.业绩情况.MergeQYK_SelectedItem<QYK人员业绩>(foundItem.业绩情况);
                    sorceItem.获奖情况.MergeQYK_SelectedItem<QYK人员获奖情况>(foundItem.获奖情况);
                }
            }
            // For project management staff only the 基本证件 lists are merged for matched persons,
            // unlike the three lists merged for project leaders.
            sourceQYK.项目管理人员.MergeQYK_SelectedItem<QYK人员>(destQYK.项目管理人员);
            foreach (QYK人员 sorceItem in sourceQYK.项目管理人员)
            {
                QYK人员 foundItem = destQYK.项目管理人员.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (foundItem != null)
                {
                    sorceItem.基本证件.MergeQYK_SelectedItem<QYK附件>(foundItem.基本证件);
                }
            }
            // Authorized persons, company performance and financial records each merge their 附件
            // list per matched entry in the same way.
            sourceQYK.授权委托人.MergeQYK_SelectedItem<QYK企业授权委托人>(destQYK.授权委托人);
            foreach (QYK企业授权委托人 sorceItem in sourceQYK.授权委托人)
            {
                QYK企业授权委托人 foundItem = destQYK.授权委托人.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (foundItem != null)
                {
                    sorceItem.附件.MergeQYK_SelectedItem<QYK附件>(foundItem.附件);
                }
            }
            sourceQYK.企业业绩.MergeQYK_SelectedItem<QYK企业业绩>(destQYK.企业业绩);
            foreach (QYK企业业绩 sorceItem in sourceQYK.企业业绩)
            {
                QYK企业业绩 foundItem = destQYK.企业业绩.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (foundItem != null)
                {
                    sorceItem.附件.MergeQYK_SelectedItem<QYK附件>(foundItem.附件);
                }
            }
            sourceQYK.财务状况.MergeQYK_SelectedItem<QYK企业财务状况>(destQYK.财务状况);
            foreach (QYK企业财务状况 sorceItem in sourceQYK.财务状况)
            {
                QYK企业财务状况 foundItem = destQYK.财务状况.FirstOrDefault(p => p.唯一标识 == sorceItem.唯一标识);
                if (foundItem != null)
                {
                    sorceItem.附件.MergeQYK_SelectedItem<QYK附件>(foundItem.附件);
                }
            }
            // These four sections only get the collection-level merge; no nested lists are merged
            // for their entries.
            sourceQYK.企业信誉.MergeQYK_SelectedItem<QYK企业信誉>(destQYK.企业信誉);
            sourceQYK.诉讼仲裁.MergeQYK_SelectedItem<QYK企业诉讼仲裁>(destQYK.诉讼仲裁);
            sourceQYK.其他投标证明材料.MergeQYK_SelectedItem<QYK企业其他投标证明材料>(destQYK.其他投标证明材料);
            sourceQYK.质量_环境_安全健康管管理体系.MergeQYK_SelectedItem<QYK企业质量_环境_安全健康管管理体系>(destQYK.质量_环境_安全健康管管理体系);

            // Returns destQYK, not sourceQYK, so callers receive the destination object.
            return destQYK;
        }
        #endregion

        #region 根据企业信息组织企业库中的企业数据

        /// <summary>
        /// 企业库赋值
        /// </summary>
        public static QYK企业 InitQYKQYInfo(XmlNode mainNode)
        {
            // The object is created before the try, but any failure ends in the outer catch, which
            // throws, so a partly filled object is never returned.
            QYK企业 qykqy = new QYK企业();
            try
            {
                //企业信息
                XmlNode nodeA0 = mainNode.SelectSingleNode("Main[@Type='A0']");
                // If the A0 section is missing, nodeA0 is null and this line throws
                // NullReferenceException outside the inner try. The outer catch then handles it.
                XmlNode daQY = nodeA0.SelectSingleNode("DanWeiItem");
                try
                {
                    // The full DanWeiGuid text, both parts included, becomes the company's 唯一标识.
                    // For example, "g★t" gives 唯一标识 "g★t", DanWeiGuid "g" and Node_DanWeiType "t".
                    qykqy.唯一标识 = daQY.SelectSingleNode("DanWeiGuid").InnerText;
                    // The two statics must be set before any section helper runs, because the
                    // three-argument InitImgURL reads them for every attachment URL.
                    DanWeiGuid = daQY.SelectSingleNode("DanWeiGuid").InnerText.Split('★')[0];
                    // Index 1 needs at least one '★'. Without one, this throws
                    // IndexOutOfRangeException, which the inner catch logs with the A0 XML and
                    // rethrows.
                    Node_DanWeiType = daQY.SelectSingleNode("DanWeiGuid").InnerText.Split('★')[1];
                    // Each of these fields requires its child element. If one is missing,
                    // SelectSingleNode returns null, InnerText throws, and the error takes the
                    // same log-and-rethrow path.
                    qykqy.企业名称 = daQY.SelectSingleNode("DanWeiName").InnerText;
                    qykqy.企业库标题 = daQY.SelectSingleNode("DanWeiName").InnerText;
                    qykqy.统一社会信用代码 = daQY.SelectSingleNode("UnitOrgNum").InnerText;
                    qykqy.网址 = daQY.SelectSingleNode("WebAddress").InnerText;
                    qykqy.法定代表人姓名 = daQY.SelectSingleNode("FaRen").InnerText;
                    qykqy.法定代表人技术职称 = daQY.SelectSingleNode("FaRenZhiCheng").InnerText;
                    qykqy.成立日期 = daQY.SelectSingleNode("ChenLiTime").InnerText;
                    qykqy.基本账户开户银行 = daQY.SelectSingleNode("BaoZhengJinBank").InnerText;
                    qykqy.基本账户银行账号 = daQY.SelectSingleNode("BaoZhengJinAccount").InnerText;
                    qykqy.注册资本 = daQY.SelectSingleNode("ZhuCeZiBen").InnerText;
                    qykqy.经营范围 = daQY.SelectSingleNode("JinYingFanWei").InnerText;
                    qykqy.营业执照号码 = daQY.SelectSingleNode("LicenceNum").InnerText;
                    qykqy.联系人 = daQY.SelectSingleNode("LocalLianXiRen").InnerText; 
                    qykqy.联系电话 = daQY.SelectSingleNode("LocalTel").InnerText;
                    qykqy.传真 = daQY.SelectSingleNode("LocalFax").InnerText;
                    qykqy.安全许可证编号 = daQY.SelectSingleNode("AnQuanXuKeZhenNum").InnerText;
                    qykqy.注册地址 = daQY.SelectSingleNode("AreaName").InnerText;
                    qykqy.资质等级 = daQY.SelectSingleNode("MainZiZhiDengJi").InnerText;

                    LoggerFacade.Error("初始化企业信息：A0基本信息同步成功");
                }
                catch
                {
                    // The bare throw passes the original exception unchanged to the outer catch,
                    // which adds the final message.
                    LoggerFacade.Error("初始化企业信息：A0基本信息同步失败" + daQY.ToSafeXmlString());
                    throw;
                }

                try
                {
                    //资质证号信息
                    var daQYZZZH_node = daQY.SelectNodes("DetailZheng");
                    QYK企业资质 DaQYZZZH = null;
                    // Each DetailZheng under the unit item becomes one qualification. Its URL
                    // comes from GetURL, which reads its values from the XML, rather than from the
                    // three-argument InitImgURL that the other sections use.
                    foreach (XmlNode singzzitem in daQYZZZH_node)
                    {
                        XmlElement DetailZh_dawzzzh = (XmlElement)singzzitem;
                        DaQYZZZH = new QYK企业资质();
                        // A DetailZheng without a PicItem is still added, but its 唯一标识 and 获取地址
                        // stay unset.
                        if (singzzitem.SelectSingleNode("PicItem") != null)
                        {
                            DaQYZZZH.唯一标识 = ((XmlElement)singzzitem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                            DaQYZZZH.获取地址 = GetURL(daQY, singzzitem);
                        }
                        LoggerFacade.Error(DetailZh_dawzzzh.GetAttribute("mc"));
                        DaQYZZZH.材料名称 = DetailZh_dawzzzh.GetAttribute("mc");
                        DaQYZZZH.有效期 = DetailZh_dawzzzh.GetAttribute("yxq");
                        DaQYZZZH.文件类型 = DetailZh_dawzzzh.GetAttribute("Type");
                        qykqy.企业资质.Add(DaQYZZZH);
                    }
                    if (qykqy.企业资质.Count > 0)
                    {
                        // The company's own 获取地址 is the URL of the first qualification that has a
                        // non-empty URL, or null if none has one.
                        QYK企业资质 firstItem = qykqy.企业资质.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                        qykqy.获取地址 = firstItem?.获取地址;
                    }

                    LoggerFacade.Error("初始化企业信息：企业资质同步成功");
                }
                catch
                {
                    LoggerFacade.Error("初始化企业信息：企业资质同步失败！" + daQY.ToSafeXmlString());
                    throw;
                }

                //项目负责人组织 取整个：项目类型人员信息，所以不能在上一方法中去取
                XmlNode xmfzr = mainNode.SelectSingleNode("Main[@Type='A1']");
                // The A5 node feeds both person performance in InitQYK_XMFZR and company
                // performance in InitQYK_YJYQ. The A7 node feeds both person awards and company
                // reputation.
                XmlNode rryjinfo = mainNode.SelectSingleNode("Main[@Type='A5']");
                XmlNode qyhjInfo = mainNode.SelectSingleNode("Main[@Type='A7']");
                // If a section node is missing, the helper's SelectNodes call on null throws. The
                // helper wraps that error, and the outer catch wraps it again, giving
                // "初始化企业信息失败：项目负责人实例化对象失败：…".
                G7QYKCollection<QYK人员> XMFZRInfo = InitQYK_XMFZR(xmfzr, rryjinfo, qyhjInfo);
                qykqy.项目负责人 = XMFZRInfo;
                LoggerFacade.Error("初始化企业信息：A1项目负责人同步成功");

                //项目管理人员组织
                XmlNode xmgljbInfo = mainNode.SelectSingleNode("Main[@Type='A3']");
                // The A1 node is passed in so that A3 staff can take their age, ID number and
                // education from the A1 item with the same guid.
                G7QYKCollection<QYK人员> xmglryInfo = InitQYK_XMGLRY(xmgljbInfo, xmfzr);
                qykqy.项目管理人员 = xmglryInfo;
                LoggerFacade.Error("初始化企业信息：A3项目管理人员同步成功");
                //授权委授人
                G7QYKCollection<QYK企业授权委托人> SqwtrInfo = InitQYK_SQWTR(xmgljbInfo, xmfzr);
                // The same A3 XMItem entries are read a second time, so every A3 item produces
                // both a management staff entry and an authorized person entry.
                qykqy.授权委托人 = SqwtrInfo;
                LoggerFacade.Error("初始化企业信息：A3授权委托人同步成功");

                //业绩要求
                G7QYKCollection<QYK企业业绩> yjcxInfo = InitQYK_YJYQ(rryjinfo);
                qykqy.企业业绩 = yjcxInfo;
                LoggerFacade.Error("初始化企业信息：A3业绩要求同步成功");
                //财务状况
                XmlNode cwzkInfoName = mainNode.SelectSingleNode("Main[@Type='A6']");
                G7QYKCollection<QYK企业财务状况> cwzkInfo = InitQYK_CWZK(cwzkInfoName);
                qykqy.财务状况 = cwzkInfo;
                LoggerFacade.Error("初始化企业信息：A6财务状况同步成功");
                //企业信誉
                G7QYKCollection<QYK企业信誉> qyxyInfo = InitQYK_QYXY(qyhjInfo);
                qykqy.企业信誉 = qyxyInfo;
                LoggerFacade.Error("初始化企业信息：A7企业信誉同步成功");
                //诉讼仲裁
                XmlNode ssInfo = mainNode.SelectSingleNode("Main[@Type='A8']");
                G7QYKCollection<QYK企业诉讼仲裁> ssInfoName = InitQYK_SSZC(ssInfo);
                qykqy.诉讼仲裁 = ssInfoName;
                LoggerFacade.Error("初始化企业信息：A8诉讼仲裁同步成功");
                //质量_环境_安全健康管管理体系
                XmlNode glttxinfoName = mainNode.SelectSingleNode("Main[@Type='A10']");
                G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> glttxInfo = InitQYK_ZLGLTX(glttxinfoName);
                qykqy.质量_环境_安全健康管管理体系 = glttxInfo;
                LoggerFacade.Error("初始化企业信息：A10质量_环境_安全健康管管理体系同步成功");
                //其他投标证明材料
                XmlNode qtclinfoName = mainNode.SelectSingleNode("Main[@Type='A12']");
                G7QYKCollection<QYK企业其他投标证明材料> qtclInfo = InitQYK_QTCL(qtclinfoName);
                qykqy.其他投标证明材料 = qtclInfo;
                LoggerFacade.Error("初始化企业信息：A12其他投标证明材料同步成功");
            }
            catch (Exception e)
            {
                // The exception thrown next carries only the message text. The original type,
                // stack trace and inner exception survive only in this log line.
                LoggerFacade.Error(e.Message+"    "+e.Source + "    " + e.StackTrace +"   "+e.TargetSite+"   "+e.InnerException);
                throw new Exception("初始化企业信息失败：" + e.Message);
            }

            // Reached only when every section was read without an exception.
            return qykqy;
        }
        /// <summary>
        /// 调用获取链接
        /// </summary>
        private static string GetURL(XmlNode DanWeiItem, XmlNode currentNode)
        {
            try
            {
                // Unlike the three-argument InitImgURL, this reads the unit guid and type from the
                // given unit item itself, so it does not depend on the static properties.
                string DanWeiGuid_pic = DanWeiItem.SelectSingleNode("DanWeiGuid").InnerText.Split('★')[0];
                string client_DanweiGuid_pic = DanWeiItem.SelectSingleNode("DanWeiGuid").InnerText.Split('★')[0];
                string danWeiType = DanWeiItem.SelectSingleNode("DanWeiGuid").InnerText.Split('★')[1];
                // The Type attribute of the unit item's parent, the A0 Main node, is sent as Type.
                // The current DetailZheng's Type is sent as FileCode.
                string typeA = ((XmlElement)DanWeiItem.ParentNode).GetAttribute("Type");
                string typeCurrent = ((XmlElement)currentNode).GetAttribute("Type");
                string fileGuid = ((XmlElement)currentNode.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                string sysTime = QYKWebServiceHelper.GetSysDate();
                return InitImgURL(BaseUrl, DanWeiGuid_pic, client_DanweiGuid_pic, danWeiType, typeA, typeCurrent, fileGuid, sysTime,_SN);
            }
            catch(Exception e)
            {
                LoggerFacade.Error(e.Message + "    " + e.Source + "    " + e.StackTrace + "   " + e.TargetSite + "   " + e.InnerException);
                throw e;
            }
        }
        /// <summary>
        /// 获取项目负责人信息
        /// </summary>
        private static G7QYKCollection<QYK人员> InitQYK_XMFZR(XmlNode XMFZRInfo, XmlNode RYYJInfo, XmlNode QYHJInfo)
        {
            // Builds one person for each PMItem in the A1 node and attaches that person's
            // performance from A5, awards from A7 and the person's own certificates.
            G7QYKCollection<QYK人员> xmfzrs = new G7QYKCollection<QYK人员>();
            try
            {
                XmlNodeList xmfzrInfos = XMFZRInfo.SelectNodes("PMItem");
                QYK人员 sigXmfzr = null;
                foreach (XmlNode item in xmfzrInfos)
                {
                    sigXmfzr = new QYK人员();
                    // Every field read here uses InnerText on SelectSingleNode, so each of these
                    // child elements is required. A missing one aborts the whole section through
                    // the catch below.
                    sigXmfzr.唯一标识 = item.SelectSingleNode("PMGuid").InnerText;
                    sigXmfzr.姓名 = item.SelectSingleNode("PMName").InnerText;
                    sigXmfzr.年龄 = item.SelectSingleNode("PMAge").InnerText;
                    sigXmfzr.职务 = item.SelectSingleNode("ZhiWu").InnerText;
                    sigXmfzr.身份证号 = item.SelectSingleNode("PMIDCardNo").InnerText;
                    sigXmfzr.学历 = item.SelectSingleNode("XueLi").InnerText;
                    sigXmfzr.文件类型 = "A1";
                    // Each person gets exactly one title entry, taken from ZhiCheng.
                    sigXmfzr.职称情况.Add(new QYK人员职称() { 职称 = item.SelectSingleNode("ZhiCheng").InnerText });

                    //组织业绩
                    var yjItems = RYYJInfo.SelectNodes("YJItem[PMGuid='" + sigXmfzr.唯一标识 + "']");
                    QYK人员业绩 sigYJ = null;
                    // Goes through the A5 YJItem entries whose PMGuid child equals this person's
                    // guid; a person with no match gets an empty performance list.
                    foreach (XmlNode itemSon in yjItems)
                    {
                        sigYJ = new QYK人员业绩();
                        // 承担职务 comes from the person's ZhiCheng, not from the YJItem.
                        sigYJ.承担职务 = item.SelectSingleNode("ZhiCheng").InnerText;
                        sigYJ.项目名称 = itemSon.SelectSingleNode("YJName").InnerText;
                        sigYJ.交工日期 = itemSon.SelectSingleNode("JunGongDate").InnerText;
                        sigYJ.开工日期 = itemSon.SelectSingleNode("KaiGongDate").InnerText;
                        sigYJ.发包人名称 = itemSon.SelectSingleNode("JianSheDanWei").InnerText;
                        // The amount is the price text followed by its unit in parentheses. For
                        // example, price "120" and unit "万元" give "120(万元)".
                        sigYJ.合同金额 = itemSon.SelectSingleNode("ZhongBiaoPrice").InnerText + "(" + itemSon.SelectSingleNode("ZhongBiaoPriceDW").InnerText + ")";
                        sigYJ.工程规模 = itemSon.SelectSingleNode("BiaoDuanSize").InnerText;

                        var yjTaghszItems = itemSon.SelectNodes("DetailZheng");
                        QYK附件 sigRyyjzssomeOne = null;
                        foreach (XmlNode sonItem in yjTaghszItems)
                        {
                            XmlElement sonElem = (XmlElement)sonItem;
                            sigRyyjzssomeOne = new QYK附件();
                            sigRyyjzssomeOne.材料名称 = sonElem.GetAttribute("mc");
                            sigRyyjzssomeOne.有效期 = sonElem.GetAttribute("yxq");
                            sigRyyjzssomeOne.文件类型 = sonElem.GetAttribute("Type");
                            if (sonItem.SelectSingleNode("PicItem") != null)
                            {
                                sigRyyjzssomeOne.唯一标识 = ((XmlElement)sonItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                            }
                            // For performance attachments, the URL's Type comes from the A5 node
                            // and its ClientGuid from the performance's YJGuid, not from the
                            // person's guid.
                            var mainNodeType = ((XmlElement)RYYJInfo).GetAttribute("Type");
                            var client_Guid = itemSon.SelectSingleNode("YJGuid").InnerText;
                            //图片查看器路径赋值
                            sigRyyjzssomeOne.获取地址 =  InitImgURL(mainNodeType, client_Guid, sonItem);
                            sigYJ.附件.Add(sigRyyjzssomeOne);
                        }
                        // The performance's own URL is the first non-empty attachment URL, or
                        // null.
                        if (sigYJ.附件.Count > 0)
                        {
                            var firstItem = sigYJ.附件.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                            sigYJ.获取地址 = firstItem?.获取地址;
                        }
                        sigXmfzr.业绩情况.Add(sigYJ);
                    }
                    //加载获奖信息
                    var hjItem = QYHJInfo.SelectNodes("HJItem[HJPgGuid='" + sigXmfzr.唯一标识 + "'] ");
                    QYK人员获奖情况 QYHJName = null;
                    // Awards are matched by HJPgGuid equal to the person's guid. Only the first
                    // DetailZheng of each award is read.
                    foreach (XmlNode itemSon in hjItem)
                    {
                        QYHJName = new QYK人员获奖情况();
                        QYHJName.唯一标识 = itemSon.SelectSingleNode("HJGuid").InnerText;
                        QYHJName.奖项名称 = itemSon.SelectSingleNode("HJName").InnerText;
                        var currentNode = itemSon.SelectSingleNode("DetailZheng");
                        // An award without a DetailZheng is still added, but without its
                        // attachment fields or URL.
                        if (currentNode != null)
                        {
                            XmlElement QYHJDetailZh = (XmlElement)currentNode;
                            QYHJName.材料名称 = QYHJDetailZh.GetAttribute("mc");
                            QYHJName.有效期 = QYHJDetailZh.GetAttribute("yxq");
                            QYHJName.文件类型 = QYHJDetailZh.GetAttribute("Type");
                            //图片查看器路径赋值
                            var mainNodeType = ((XmlElement)QYHJInfo).GetAttribute("Type");
                            var client_Guid = QYHJName.唯一标识;
                            QYHJName.获取地址 = InitImgURL(mainNodeType, client_Guid, currentNode);
                        }
                        sigXmfzr.获奖情况.Add(QYHJName);
                    }
                    //加载人员证书
                    var DetailZheng = item.SelectNodes("DetailZheng");
                    QYK附件 RYZS = null;
                    // The person's own certificates use the A1 node's Type and the person's guid
                    // as ClientGuid.
                    foreach (XmlNode ZHJItem in DetailZheng)
                    {
                        XmlElement ZheXmlE = (XmlElement)ZHJItem;
                        RYZS = new QYK附件();

                        RYZS.材料名称 = ZheXmlE.GetAttribute("mc");
                        RYZS.有效期 = ZheXmlE.GetAttribute("yxq");
                        RYZS.文件类型 = ZheXmlE.GetAttribute("Type");
                        if (ZHJItem.SelectSingleNode("PicItem") != null)
                        {
                            RYZS.唯一标识 = ((XmlElement)ZHJItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                        }
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)XMFZRInfo).GetAttribute("Type");
                        var client_Guid = sigXmfzr.唯一标识;
                        RYZS.获取地址 = InitImgURL(mainNodeType, client_Guid, ZHJItem);
                        // 文件ID is the FileID attribute of the PicItem, or "" when the DetailZheng
                        // has no child nodes.
                        RYZS.文件ID = InitFileID(ZHJItem);
                        sigXmfzr.基本证件.Add(RYZS);
                    }
                    // The person's summary URL is the first non-empty certificate URL.
                    if (sigXmfzr.基本证件.Count > 0)
                    {
                        var firstItem = sigXmfzr.基本证件.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                        sigXmfzr.获取地址 = firstItem?.获取地址;
                    }
                    xmfzrs.Add(sigXmfzr);
                }

            }
            catch (Exception e)
            {
                // Only the message of the original exception is kept in the new one.
                throw new Exception("项目负责人实例化对象失败：" + e.Message.ToString());
            }
            return xmfzrs;
        }

        /// <summary>
        /// 获取项目管理人员信息
        /// </summary>
        private static G7QYKCollection<QYK人员> InitQYK_XMGLRY(XmlNode XMGLRYInfo, XmlNode XMFZRInfo)
        {
            // Builds one staff entry for each XMItem in the A3 node. Name, guid, ZhiWu and
            // ZhiCheng are required, and age, ID number and education come from A1 when a matching
            // item exists.
            G7QYKCollection<QYK人员> xmglrys = new G7QYKCollection<QYK人员>();
            try
            {
                XmlNodeList xmfzrInfos = XMGLRYInfo.SelectNodes("XMItem");
                QYK人员 sigXmglry = null;

                foreach (XmlNode item in xmfzrInfos)
                {
                    sigXmglry = new QYK人员();
                    sigXmglry.唯一标识 = item.SelectSingleNode("XMGLPMGuid").InnerText;
                    sigXmglry.姓名 = item.SelectSingleNode("XMGLPMName").InnerText;
                    sigXmglry.职务 = item.SelectSingleNode("ZhiWu").InnerText;
                    sigXmglry.文件类型 = "A3";
                    sigXmglry.职称情况.Add(new QYK人员职称() { 职称 = item.SelectSingleNode("ZhiCheng").InnerText });

                    // Matches the PMItem whose PMGuid child text equals this staff member's guid.
                    // Staff with no A1 match keep those three fields unset.
                    XmlNode xmfzrMatchItem = XMFZRInfo.SelectSingleNode("PMItem[PMGuid='" + sigXmglry.唯一标识 + "']");
                    if (xmfzrMatchItem != null)
                    {
                        // Here a missing child yields null instead of throwing, unlike the
                        // required fields read from the A3 item.
                        sigXmglry.年龄 = xmfzrMatchItem.SelectSingleNode("PMAge") == null ? null : xmfzrMatchItem.SelectSingleNode("PMAge").InnerText;
                        sigXmglry.身份证号 = xmfzrMatchItem.SelectSingleNode("PMIDCardNo") == null ? null : xmfzrMatchItem.SelectSingleNode("PMIDCardNo").InnerText;
                        sigXmglry.学历 = xmfzrMatchItem.SelectSingleNode("XueLi") == null ? null : xmfzrMatchItem.SelectSingleNode("XueLi").InnerText;
                    }

                    //添加证書
                    var DetailZheng = item.SelectNodes("DetailZheng");
                    QYK附件 RYZS = null;
                    foreach (XmlNode ZHJItem in DetailZheng)
                    {
                        XmlElement ZheXmlE = (XmlElement)ZHJItem;
                        RYZS = new QYK附件();
                        RYZS.材料名称 = ZheXmlE.GetAttribute("mc");
                        RYZS.有效期 = ZheXmlE.GetAttribute("yxq");
                        RYZS.文件类型 = ZheXmlE.GetAttribute("Type");
                        if (ZHJItem.SelectSingleNode("PicItem") != null)
                        {
                            RYZS.唯一标识 = ((XmlElement)ZHJItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                        }
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)XMGLRYInfo).GetAttribute("Type");
                        // Certificate URLs use the A3 node's Type and the staff member's guid as
                        // ClientGuid.
                        var client_Guid = sigXmglry.唯一标识;
                        RYZS.获取地址 = InitImgURL(mainNodeType, client_Guid, ZHJItem);
                        RYZS.文件ID = InitFileID(ZHJItem);
                        sigXmglry.基本证件.Add(RYZS);
                    }
                    if (sigXmglry.基本证件.Count > 0)
                    {
                        var firstItem = sigXmglry.基本证件.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                        sigXmglry.获取地址 = firstItem?.获取地址;
                    }
                    xmglrys.Add(sigXmglry);
                }
            }
            catch (Exception e)
            {
                throw new Exception("项目管理人员实例化对象失败：" + e.Message.ToString());
            }
            return xmglrys;
        }

        /// <summary>
        /// 获取授权委托人信息
        /// </summary>
        private static G7QYKCollection<QYK企业授权委托人> InitQYK_SQWTR(XmlNode SQWTRInfo, XmlNode XMFZRInfo)
        {
            // Reads the same XMItem entries as InitQYK_XMGLRY but keeps only guid, name and
            // certificates from them. 职务 and ID number come from the matching A1 item.
            G7QYKCollection<QYK企业授权委托人> sqwtrs = new G7QYKCollection<QYK企业授权委托人>();
            try
            {
                XmlNodeList xmfzrInfos = SQWTRInfo.SelectNodes("XMItem");
                QYK企业授权委托人 sigSqwtr = null;
                foreach (XmlNode item in xmfzrInfos)
                {
                    sigSqwtr = new QYK企业授权委托人();
                    sigSqwtr.唯一标识 = item.SelectSingleNode("XMGLPMGuid").InnerText;
                    sigSqwtr.姓名 = item.SelectSingleNode("XMGLPMName").InnerText;
                    sigSqwtr.文件类型 = "A3";
                    XmlNode xmfzrMatchItem = XMFZRInfo.SelectSingleNode("PMItem[PMGuid='" + sigSqwtr.唯一标识 + "']");
                    if (xmfzrMatchItem != null)
                    {
                        // The null-conditional operator makes a missing ZhiWu or PMIDCardNo give
                        // null instead of throwing.
                        sigSqwtr.职务 = xmfzrMatchItem.SelectSingleNode("ZhiWu")?.InnerText;
                        sigSqwtr.身份证号 = xmfzrMatchItem.SelectSingleNode("PMIDCardNo")?.InnerText;
                    }
                    //添加证明材料
                    var DetailZheng = item.SelectNodes("DetailZheng");
                    QYK附件 sqwtrzmcl = null;
                    foreach (XmlNode ZHJItem in DetailZheng)
                    {
                        XmlElement ZheXmlE = (XmlElement)ZHJItem;
                        sqwtrzmcl = new QYK附件();

                        sqwtrzmcl.材料名称 = ZheXmlE.GetAttribute("mc");
                        sqwtrzmcl.有效期 = ZheXmlE.GetAttribute("yxq");
                        sqwtrzmcl.文件类型 = ZheXmlE.GetAttribute("Type");
                        if (ZHJItem.SelectSingleNode("PicItem") != null)
                        {
                            sqwtrzmcl.唯一标识 = ((XmlElement)ZHJItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                        }
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)SQWTRInfo).GetAttribute("Type");
                        var client_Guid = sigSqwtr.唯一标识;
                        sqwtrzmcl.获取地址 = InitImgURL(mainNodeType, client_Guid, ZHJItem);
                        sqwtrzmcl.文件ID = InitFileID(ZHJItem);
                        sigSqwtr.附件.Add(sqwtrzmcl);
                    }
                    if (sigSqwtr.附件.Count > 0)
                    {
                        var firstItem = sigSqwtr.附件.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                        sigSqwtr.获取地址 = firstItem?.获取地址;
                    }
                    sqwtrs.Add(sigSqwtr);
                }
            }
            catch (Exception e)
            {
                throw new Exception("授权委托人实例化对象失败：" + e.Message.ToString());
            }
            return sqwtrs;
        }

        /// <summary>
        /// 财务状况
        /// </summary>
        private static G7QYKCollection<QYK企业财务状况> InitQYK_CWZK(XmlNode CWZKInfo)
        {
            // Builds one financial record for each CWItem in the A6 node, with year, note and
            // attachments.
            G7QYKCollection<QYK企业财务状况> CWZKs = new G7QYKCollection<QYK企业财务状况>();
            try
            {
                XmlNodeList cwInfos = CWZKInfo.SelectNodes("CWItem");
                QYK企业财务状况 sigCwzk = null;
                foreach (XmlNode item in cwInfos)
                {
                    sigCwzk = new QYK企业财务状况();
                    sigCwzk.唯一标识 = item.SelectSingleNode("CWGuid").InnerText;
                    sigCwzk.年份 = item.SelectSingleNode("CWYear").InnerText;
                    sigCwzk.说明 = item.SelectSingleNode("BeiZhu").InnerText;

                    var DetailZheng = item.SelectNodes("DetailZheng");
                    QYK附件 RYZS = null;
                    foreach (XmlNode CWZKItem in DetailZheng)
                    {
                        XmlElement ZheXmlE = (XmlElement)CWZKItem;
                        RYZS = new QYK附件();

                        RYZS.材料名称 = ZheXmlE.GetAttribute("mc");
                        RYZS.有效期 = ZheXmlE.GetAttribute("yxq");
                        RYZS.文件类型 = ZheXmlE.GetAttribute("Type");
                        if (CWZKItem.SelectSingleNode("PicItem") != null)
                        {
                            RYZS.唯一标识 = ((XmlElement)CWZKItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                        }
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)CWZKInfo).GetAttribute("Type");
                        var client_Guid = sigCwzk.唯一标识;
                        RYZS.获取地址 = InitImgURL(mainNodeType, client_Guid, CWZKItem);
                        RYZS.文件ID = InitFileID(CWZKItem);
                        sigCwzk.附件.Add(RYZS);
                    }
                    if (sigCwzk.附件.Count > 0)
                    {
                        var firstItem = sigCwzk.附件.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                        sigCwzk.获取地址 = firstItem?.获取地址;
                    }
                    CWZKs.Add(sigCwzk);

                }
            }
            catch (Exception e)
            {
                throw new Exception("企业财务状况实例化对象失败：" + e.Message.ToString());
            }
            // Sorts by the 年份 text in descending order, so "2021" comes before "2019". Four-digit
            // years sort correctly as strings. The sort runs only when the loop finished without
            // an exception.
            var value = new G7QYKCollection<QYK企业财务状况>(CWZKs.OrderByDescending(p => p.年份));
            return value;
        }

        /// <summary>
        /// 业绩要求
        /// </summary>
        private static G7QYKCollection<QYK企业业绩> InitQYK_YJYQ(XmlNode YJYQInfo)
        {
            // Builds one company performance entry for each YJItem in the A5 node, the same node
            // InitQYK_XMFZR reads per person.
            G7QYKCollection<QYK企业业绩> QYYJs = new G7QYKCollection<QYK企业业绩>();
            try
            {
                XmlNodeList cwInfos = YJYQInfo.SelectNodes("YJItem");
                QYK企业业绩 sigCwzk = null;
                foreach (XmlNode item in cwInfos)
                {
                    sigCwzk = new QYK企业业绩();
                    sigCwzk.唯一标识 = item.SelectSingleNode("YJGuid").InnerText;
                    sigCwzk.项目名称 = item.SelectSingleNode("YJName").InnerText;
                    // JianSheDanWei fills both 所属单位 and 发包人名称.
                    sigCwzk.所属单位 = item.SelectSingleNode("JianSheDanWei").InnerText;
                    sigCwzk.发包人名称 = item.SelectSingleNode("JianSheDanWei").InnerText;
                    sigCwzk.项目负责人 = item.SelectSingleNode("PMName").InnerText;
                    sigCwzk.合同金额 = item.SelectSingleNode("ZhongBiaoPrice").InnerText + "(" + item.SelectSingleNode("ZhongBiaoPriceDW").InnerText + ")";
                    // The dates are filled from the XML only if the new object has no value for
                    // them yet; the two date elements are read only in that case.
                    if (string.IsNullOrEmpty(sigCwzk.交工日期))
                    {
                        sigCwzk.交工日期 = item.SelectSingleNode("JunGongDate").InnerText;
                    }
                    if (string.IsNullOrEmpty(sigCwzk.开工日期))
                    {
                        sigCwzk.开工日期 = item.SelectSingleNode("KaiGongDate").InnerText;
                    }
                    // Marks every company performance entry with file type "A5".
                    sigCwzk.文件类型 = "A5";
                    var DetailZheng = item.SelectNodes("DetailZheng");
                    QYK附件 RYZS = null;
                    foreach (XmlNode CWZKItem in DetailZheng)
                    {
                        XmlElement ZheXmlE = (XmlElement)CWZKItem;
                        RYZS = new QYK附件();

                        RYZS.材料名称 = ZheXmlE.GetAttribute("mc");
                        RYZS.有效期 = ZheXmlE.GetAttribute("yxq");
                        RYZS.文件类型 = ZheXmlE.GetAttribute("Type");
                        if (CWZKItem.SelectSingleNode("PicItem") != null)
                        {
                            RYZS.唯一标识 = ((XmlElement)CWZKItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                        }
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)YJYQInfo).GetAttribute("Type");
                        var client_Guid = sigCwzk.唯一标识;
                        RYZS.获取地址 = InitImgURL(mainNodeType, client_Guid, CWZKItem);
                        RYZS.文件ID = InitFileID(CWZKItem);
                        sigCwzk.附件.Add(RYZS);
                    }
                    if (sigCwzk.附件.Count > 0)
                    {
                        var firstItem = sigCwzk.附件.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                        sigCwzk.获取地址 = firstItem?.获取地址;
                    }
                    QYYJs.Add(sigCwzk);

                }
            }
            catch (Exception e)
            {
                throw new Exception("企业业绩实例化对象失败：" + e.Message.ToString());
            }
            return QYYJs;
        }
        /// <summary>
        /// 人员业绩
        /// </summary>
        private static G7QYKCollection<QYK人员业绩> InitQYK_RYYJ(XmlNode RYYJInfo, XmlNode XMFZRInfo)
        {
            // Only YJItems whose PMGuid matches a PMItem in the given A1 node are included. Others
            // are skipped without an error.
            G7QYKCollection<QYK人员业绩> RYYJs = new G7QYKCollection<QYK人员业绩>();
            try
            {
                XmlNodeList cwInfos = RYYJInfo.SelectNodes("YJItem");
                QYK人员业绩 sigCwzk = null;
                foreach (XmlNode item in cwInfos)
                {
                    string PMGuid = item.SelectSingleNode("PMGuid").InnerText;
                    XmlNode xmfzrMatchItem = XMFZRInfo.SelectSingleNode("PMItem[PMGuid='" + PMGuid + "'] ");
                    if (xmfzrMatchItem != null)
                    {
                        sigCwzk = new QYK人员业绩();
                        sigCwzk.唯一标识 = item.SelectSingleNode("YJGuid").InnerText;
                        // 承担职务 comes from the matched person's ZhiCheng, so that child is required
                        // on the matched A1 item.
                        sigCwzk.承担职务 = xmfzrMatchItem.SelectSingleNode("ZhiCheng").InnerText;
                        sigCwzk.项目名称 = item.SelectSingleNode("YJName").InnerText;
                        sigCwzk.项目所在地 = item.SelectSingleNode("BiaoDuanAddress").InnerText;
                        sigCwzk.合同金额 = item.SelectSingleNode("ZhongBiaoPrice").InnerText + "(" + item.SelectSingleNode("ZhongBiaoPriceDW").InnerText + ")";
                        var DetailZheng = item.SelectNodes("DetailZheng");
                        QYK附件 RYZS = null;
                        foreach (XmlNode CWZKItem in DetailZheng)
                        {
                            XmlElement ZheXmlE = (XmlElement)CWZKItem;
                            RYZS = new QYK附件();

                            RYZS.材料名称 = ZheXmlE.GetAttribute("mc");
                            RYZS.有效期 = ZheXmlE.GetAttribute("yxq");
                            RYZS.文件类型 = ZheXmlE.GetAttribute("Type");
                            if (CWZKItem.SelectSingleNode("PicItem") != null)
                            {
                                RYZS.唯一标识 = ((XmlElement)CWZKItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
                            }
                            //图片查看器路径赋值
                            var mainNodeType = ((XmlElement)RYYJInfo).GetAttribute("Type");
                            var client_Guid = sigCwzk.唯一标识;
                            RYZS.获取地址 = InitImgURL(mainNodeType, client_Guid, CWZKItem);
                            RYZS.文件ID = InitFileID(CWZKItem);
                            sigCwzk.附件.Add(RYZS);
                        }
                        if (sigCwzk.附件.Count > 0)
                        {
                            var firstItem = sigCwzk.附件.FirstOrDefault(p => !string.IsNullOrEmpty(p.获取地址));
                            sigCwzk.获取地址 = firstItem?.获取地址;
                        }
                        RYYJs.Add(sigCwzk);
                    }
                }
            }
            catch (Exception e)
            {
                throw new Exception("人员业绩实例化对象失败：" + e.Message.ToString());
            }
            return RYYJs;
        }
        /// <summary>
        /// 企业信誉
        /// </summary>
        private static G7QYKCollection<QYK企业信誉> InitQYK_QYXY(XmlNode QYXYInfo)
        {
            // Builds one reputation entry for each HJItem in the A7 node, the same node that
            // supplies person awards.
            G7QYKCollection<QYK企业信誉> QYXYName = new G7QYKCollection<QYK企业信誉>();
            try
            {
                XmlNodeList cwInfos = QYXYInfo.SelectNodes("HJItem");
                QYK企业信誉 sigCwzk = null;
                foreach (XmlNode item in cwInfos)
                {
                    sigCwzk = new QYK企业信誉();
                    sigCwzk.唯一标识 = item.SelectSingleNode("HJGuid").InnerText;
                    sigCwzk.发生日期 = item.SelectSingleNode("shdate").InnerText;
                    sigCwzk.项目名称 = item.SelectSingleNode("AwardProject").InnerText;
                    sigCwzk.证书名称 = item.SelectSingleNode("HJName").InnerText;

                    // Only the first DetailZheng is used. Without one, the entry keeps no
                    // attachment fields, URL or file ID.
                    var DetailZheng = item.SelectSingleNode("DetailZheng");
                    if (DetailZheng != null)
                    {
                        XmlElement ZheXmlE = (XmlElement)DetailZheng;
                        sigCwzk.材料名称 = ZheXmlE.GetAttribute("mc");

                        sigCwzk.有效期 = ZheXmlE.GetAttribute("yxq");
                        sigCwzk.文件类型 = ZheXmlE.GetAttribute("Type");
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)QYXYInfo).GetAttribute("Type");
                        var client_Guid = sigCwzk.唯一标识;
                        sigCwzk.获取地址 = InitImgURL(mainNodeType, client_Guid, DetailZheng);
                        sigCwzk.文件ID = InitFileID(DetailZheng);
                    }
                    QYXYName.Add(sigCwzk);

                }
            }
            catch (Exception e)
            {
                throw new Exception("企业信誉实例化对象失败：" + e.Message.ToString());
            }
            return QYXYName;
        }

        /// <summary>
        /// 诉讼仲裁
        /// </summary>
        private static G7QYKCollection<QYK企业诉讼仲裁> InitQYK_SSZC(XmlNode SSZCInfo)
        {
            // Builds one litigation entry for each SSItem in the A8 node. Only the first
            // DetailZheng is read for its attachment.
            G7QYKCollection<QYK企业诉讼仲裁> CWZKs = new G7QYKCollection<QYK企业诉讼仲裁>();
            try
            {
                XmlNodeList cwInfos = SSZCInfo.SelectNodes("SSItem");
                QYK企业诉讼仲裁 sigCwzk = null;
                foreach (XmlNode item in cwInfos)
                {
                    sigCwzk = new QYK企业诉讼仲裁();
                    sigCwzk.唯一标识 = item.SelectSingleNode("SSGuid").InnerText;
                    sigCwzk.诉讼仲裁说明 = item.SelectSingleNode("BeiZhu").InnerText;

                    var DetailZheng = item.SelectSingleNode("DetailZheng");
                    if (DetailZheng != null)
                    {
                        XmlElement ZheXmlE = (XmlElement)DetailZheng;
                        sigCwzk.材料名称 = ZheXmlE.GetAttribute("mc");

                        sigCwzk.有效期 = ZheXmlE.GetAttribute("yxq");
                        sigCwzk.文件类型 = ZheXmlE.GetAttribute("Type");
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)SSZCInfo).GetAttribute("Type");
                        var client_Guid = sigCwzk.唯一标识;
                        sigCwzk.获取地址 = InitImgURL(mainNodeType, client_Guid, DetailZheng);
                        sigCwzk.文件ID = InitFileID(DetailZheng);
                    }
                    CWZKs.Add(sigCwzk);

                }
            }
            catch (Exception e)
            {
                throw new Exception("诉讼仲裁实例化对象失败：" + e.Message.ToString());
            }
            return CWZKs;
        }

        /// <summary>
        /// 质量_环境_安全健康管管理体系
        /// </summary>
        private static G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> InitQYK_ZLGLTX(XmlNode GRZSInfo)
        {
            // Builds one certificate entry for each ZhengItem in the A10 node, with name and
            // category required. Only the first DetailZheng supplies the attachment.
            G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> QYZSInfo = new G7QYKCollection<QYK企业质量_环境_安全健康管管理体系>();
            try
            {
                XmlNodeList cwInfos = GRZSInfo.SelectNodes("ZhengItem");
                QYK企业质量_环境_安全健康管管理体系 sigCwzk = null;
                foreach (XmlNode item in cwInfos)
                {
                    sigCwzk = new QYK企业质量_环境_安全健康管管理体系();
                    sigCwzk.唯一标识 = item.SelectSingleNode("ZhengGuid").InnerText;
                    sigCwzk.证书名称 = item.SelectSingleNode("ZhengShuName").InnerText;
                    sigCwzk.类别 = item.SelectSingleNode("ZhengShuType").InnerText;

                    var DetailZheng = item.SelectSingleNode("DetailZheng");
                    if (DetailZheng != null)
                    {
                        XmlElement ZheXmlE = (XmlElement)DetailZheng;
                        sigCwzk.材料名称 = ZheXmlE.GetAttribute("mc");

                        sigCwzk.有效期 = ZheXmlE.GetAttribute("yxq");
                        sigCwzk.文件类型 = ZheXmlE.GetAttribute("Type");
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)GRZSInfo).GetAttribute("Type");
                        var client_Guid = sigCwzk.唯一标识;
                        sigCwzk.获取地址 = InitImgURL(mainNodeType, client_Guid, DetailZheng);
                        sigCwzk.文件ID = InitFileID(DetailZheng);
                    }
                    QYZSInfo.Add(sigCwzk);

                }
            }
            catch (Exception e)
            {
                throw new Exception("质量_环境_安全健康管管理体系实例化对象失败：" + e.Message.ToString());
            }
            return QYZSInfo;
        }


        /// <summary>
        /// 其他投标证明材料
        /// </summary>
        private static G7QYKCollection<QYK企业其他投标证明材料> InitQYK_QTCL(XmlNode QTCLInfo)
        {
            // Builds one entry for each ZMItem in the A12 node. Only the first DetailZheng
            // supplies the attachment, URL and file ID.
            G7QYKCollection<QYK企业其他投标证明材料> QYZSInfo = new G7QYKCollection<QYK企业其他投标证明材料>();
            try
            {
                XmlNodeList cwInfos = QTCLInfo.SelectNodes("ZMItem");
                QYK企业其他投标证明材料 sigCwzk = null;
                foreach (XmlNode item in cwInfos)
                {
                    sigCwzk = new QYK企业其他投标证明材料();
                    sigCwzk.唯一标识 = item.SelectSingleNode("ZMGuid").InnerText;
                    sigCwzk.名称 = item.SelectSingleNode("ZhengMingName").InnerText;

                    var DetailZheng = item.SelectSingleNode("DetailZheng");
                    if (DetailZheng != null)
                    {
                        XmlElement ZheXmlE = (XmlElement)DetailZheng;
                        sigCwzk.材料名称 = ZheXmlE.GetAttribute("mc");

                        sigCwzk.有效期 = ZheXmlE.GetAttribute("yxq");
                        sigCwzk.文件类型 = ZheXmlE.GetAttribute("Type");
                        //图片查看器路径赋值
                        var mainNodeType = ((XmlElement)QTCLInfo).GetAttribute("Type");
                        var client_Guid = sigCwzk.唯一标识;
                        sigCwzk.获取地址 = InitImgURL(mainNodeType, client_Guid, DetailZheng);
                        sigCwzk.文件ID = InitFileID(DetailZheng);
                    }
                    QYZSInfo.Add(sigCwzk);

                }
            }
            catch (Exception e)
            {
                throw new Exception("企业其他投标证明材料实例化对象失败：" + e.Message.ToString());
            }
            return QYZSInfo;
        }

        /// <summary>
        /// Three-argument form used by the section helpers. It combines the section's Type, the
        /// entry's guid and the DetailZheng node with the static unit values, then calls the full
        /// InitImgURL.
        /// </summary>
        private static string InitImgURL(string mainNodeType, string client_Guid, XmlNode sonItem)
        {
            // A DetailZheng with no child nodes has no picture, so it gets "" instead of a URL.
            if (sonItem.ChildNodes.Count < 1)
            {
                return "";
            }
            // These values come from the statics set in InitQYKQYInfo, so this method gives
            // correct unit values only after that method has read A0.
            string DanWeiGuid_pic = DanWeiGuid;
            string client_DanweiGuid_pic = client_Guid;
            string danWeiType = Node_DanWeiType;
            string typeA = mainNodeType;
            string typeCurrent = ((XmlElement)sonItem).GetAttribute("Type");
            // A DetailZheng that has child nodes but no PicItem makes this line throw
            // NullReferenceException, which the calling helper wraps.
            string fileGuid = ((XmlElement)sonItem.SelectSingleNode("PicItem")).GetAttribute("FileGuid");
            // The stamp is fetched once per URL, so each attachment URL carries its own StampTime
            // and its own signature.
            string sysTime = QYKWebServiceHelper.GetSysDate();
            return InitImgURL(BaseUrl, DanWeiGuid_pic, client_DanweiGuid_pic, danWeiType, typeA, typeCurrent, fileGuid, sysTime, _SN);
        } 

        /// <summary>
        /// Uses the same empty-node check as the three-argument InitImgURL, so an empty DetailZheng
        /// gives "".
        /// </summary>
        private static string InitFileID(XmlNode sonItem)
        {
            if (sonItem.ChildNodes.Count < 1)
            {
                return "";
            }
            // Requires a PicItem child once the node has any children. A missing FileID attribute
            // gives "", which GetAttribute returns for absent attributes.
            string FileID = ((XmlElement)sonItem.SelectSingleNode("PicItem")).GetAttribute("FileID");
            return FileID;
        }
        #endregion
         /// <summary>
         /// The settings path is this assembly's path with its extension changed, for example
         /// "C:\app\Tool.dll" becomes "C:\app\Tool.ini". It must stay above BaseUrl, because static
         /// field initializers run in textual order and BaseUrl reads it.
         /// </summary>
         private static string Ini = System.IO.Path.ChangeExtension(System.Reflection.Assembly.GetExecutingAssembly().Location, "ini");
        /// <summary>
        /// Read once when the type is first used, from the "ImgViewer_ServerURL" key. It is public
        /// and writable, and both URL builders read it on each call, so a change affects only URLs
        /// built afterwards.
        /// </summary>
        public static string BaseUrl = Framework.IniHelper.Get(Ini, "ImgViewer_ServerURL", "http://203.0.113.10:9916/TPBidderCS/showImMirror?");
        /// <summary>
        /// Passed as sn to GetValidateCode for every attachment URL. It takes part in the hash but
        /// is never written into the URL.
        /// </summary>
        public static readonly string _SN = "YOUR_SN_PLACEHOLDER";
    }

}

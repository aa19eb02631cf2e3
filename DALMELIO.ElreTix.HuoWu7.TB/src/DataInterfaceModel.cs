/*
 * Assembles the values that describe a bid document, drawing on the current project model and the
 * local machine. These cover signature and hash fields, section and bidder details, a
 * hardware-derived machine key, the bidder's selected company materials, the opening-sheet
 * columns, the signed and hashed list of output PDFs, and the bid-bond element rows. Almost every
 * read-only property is recomputed from DataModel<Model>.Current on each access, so the model must
 * be loaded before any of them is read. The file list checks a template folder to see which
 * sections exist, then signs and SHA-1-hashes the matching PDFs under the work directory through
 * GetTbFile, SignPDFFile and GetFileHash. The check codes join these values and pass them through
 * MD5 or certificate-key encryption.
 */
namespace DALMELIO.ElreTix.HuoWu7.TB
{
    using DALMELIO.BidderPkg;
    using DALMELIO.CompanyPkg;
    using DALMELIO.ComnPkg;
    using DALMELIO.Framework;
    using DALMELIO.Framework.DigitalSigna;
    using DALMELIO.ElreTix.ComnPkg;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Serialization;
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.IO;
    using System.Linq;
    using System.Windows.Markup;

    /// <summary>
    /// Reads 网卡, 硬盘, CPU, 主板, 锁硬件序列号, 数字签名 and 签名公钥 without declaring them in this class. Nothing
    /// computed here is stored except MachineKey, so every getter read repeats its work, including
    /// signing and hashing files in 投标文件列表.
    /// </summary>
    public class DataInterfaceModel : DALMELIO.Framework.DataInterfaceModelBase
    {

        /// <summary>
        /// Cache for 机器码, where the empty string means not yet computed. The getter fills it only
        /// after all four hardware parts turn out non-empty, so a failed attempt leaves it empty
        /// and the next read tries again. Because it is a public field, any non-empty value
        /// assigned from outside is returned as is, without reading the hardware.
        /// </summary>
        public string MachineKey = "";
        #region 电子签章专用属性

        /// <summary>
        /// 邮箱加密证书签名数据Base64
        /// </summary>
        public string Cryptograph { get; set; }
        /// <summary>
        /// 投标文件全量的数字签名--公钥证书+签名
        /// </summary>
        public string TBFileDigitalSigna { get; set; }
        /// <summary>
        /// 投标文件全量的MD5
        /// </summary>
        public string ETBFileDigitalSignalHash { get; set; }
        /// <summary>
        /// 招标文件的加密公钥Hash
        /// </summary>
        public string ZBREncryptPublicKey { get; set; }
        /// <summary>
        /// 投标人公钥
        /// </summary>
        public string 签名公钥Base64 { get; set; }
        /// <summary>
        /// 投标人加密公钥256base64
        /// </summary>
        public string 加密公钥Base64 { get; set; }
        /// <summary>
        /// 投标人签名hash
        /// </summary>
        public string 数字签名Hash { get; set; }
        /// <summary>
        /// n个数字信封json字符串
        /// </summary>
        public string DigitalEnvelope { get; set; }

        /// <summary>
        /// 投标文件所有全量数字信封的Hash
        /// </summary>
        public string EDigitalEnvelopeHash { get; set; }
        /// <summary>
        /// 投标使用招标文件的Guid
        /// </summary>
        public string UseZBFileGuid { get; set; }
        /// <summary>
        /// 使用软件
        /// </summary>
        public string 软件名称 { get; set; }
        /// <summary>
        /// 机器码的hash值
        /// </summary>
        public string MachineKeyHash { get; set; }
        /// <summary>
        /// 软件版本的Hash
        /// </summary>
        public string VersionHash { get; set; }
        /// <summary>
        /// 投标全量电子文件HASH的混淆值
        /// </summary>
        public string EHash { get; set; }
        public string SoftVersionHash { get; set; }
        /// <summary>
        /// 项目GUID
        /// </summary>
        public string FileGLGuid { get; set; }
        /// <summary>
        /// 投标单位组织机构代码或者统一社会信用代码的Hash
        /// </summary>
        public string OrgHash { get; set; }
        #endregion
        #region 标段信息

        /// <summary>
        /// Like the other expression-bodied project fields below, this reads
        /// DataModel&lt;Model&gt;.Current on every access, so it always reflects the live model and
        /// throws if Current or 项目信息 is null at that moment.
        /// </summary>
        public string 项目名称 => Framework.DataModel<Model>.Current.项目信息.项目名称;

        public string 项目编号 => Framework.DataModel<Model>.Current.项目信息.项目编号;

        /// <summary>
        /// Section number, name and GUID come from 投标信息 rather than 项目信息. 标段编号 and 标段名称 also feed
        /// into 信封校验码.
        /// </summary>
        public string 标段编号 => Framework.DataModel<Model>.Current.投标信息.标段编号;

        public string 招标代理 => Framework.DataModel<Model>.Current.项目信息.招标代理名称;

        public string 建设单位 => Framework.DataModel<Model>.Current.项目信息.招标人名称;

        public string 标段GUID => Framework.DataModel<Model>.Current.投标信息.标段GUID;

        public string 标段名称 => Framework.DataModel<Model>.Current.投标信息.标段名称;

        /// <summary>
        /// For a consortium bid ("是"), the name is that of the first 联合体列表 member whose 角色 is 牵头人,
        /// or null while there is none. Otherwise it is the bidder's own 投标单位名称.
        /// </summary>
        public string 投标单位名称 => Framework.DataModel<Model>.Current.投标信息.是否联合体投标 == "是" ?
            Framework.DataModel<Model>.Current.投标信息.联合体列表.Where(p => p.角色 == "牵头人").FirstOrDefault()?.单位名称 :
            Framework.DataModel<Model>.Current.投标信息.投标单位名称;

        /// <summary>
        /// Yields the bidder's own 是否联合体投标 answer only when the project accepts consortium bids,
        /// written as either "是" or "接受". For any other project value, including null, it returns
        /// null, so the bid-side answer is ignored.
        /// </summary>
        public string 是否联合体投标 => (Framework.DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || Framework.DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") ? Framework.DataModel<Model>.Current.投标信息.是否联合体投标 : null;

        /// <summary>
        /// Returns "是" only when the project accepts consortia and the property above is "是". Every
        /// other combination, including a null answer, gives "否".
        /// </summary>
        public string 是否显示联合体列表 => ((Framework.DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || Framework.DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") && 是否联合体投标 == "是") ? "是" : "否";

        /// <summary>
        /// Builds a hardware fingerprint from the network card, disk, CPU and board strings. Each
        /// part is cleaned the same way, then the four are joined with '@' and cached in
        /// MachineKey.
        /// </summary>
        public string 机器码
        {
            get
            {
                if (MachineKey == "")
                {
                    // Cleaning removes NUL, the 0x06 control character, line feeds and carriage
                    // returns, and turns tabs into spaces. The order matters: tabs become spaces
                    // before the double-space pass, so "a\t b" ends up as "a b".
                    string mac = 网卡;
                    mac = mac.Replace('\0'.ToString(), "");
                    mac = mac.Replace('\x06'.ToString(), "");
                    mac = mac.Replace('\t'.ToString(), " ");
                    mac = mac.Replace('\n'.ToString(), "");
                    mac = mac.Replace('\r'.ToString(), "");
                    // String.Replace makes one left-to-right pass over non-overlapping matches, so
                    // runs of spaces are only roughly halved: three spaces become two, and four
                    // become two. Leading and trailing spaces are not trimmed.
                    mac = mac.Replace("  ", " ");

                    string disk = 硬盘;
                    disk = disk.Replace('\0'.ToString(), "");
                    disk = disk.Replace('\x06'.ToString(), "");
                    disk = disk.Replace('\t'.ToString(), " ");
                    disk = disk.Replace('\n'.ToString(), "");
                    disk = disk.Replace('\r'.ToString(), "");
                    disk = disk.Replace("  ", " ");

                    string cpu = CPU;
                    cpu = cpu.Replace('\0'.ToString(), "");
                    cpu = cpu.Replace('\x06'.ToString(), "");
                    cpu = cpu.Replace('\t'.ToString(), " ");
                    cpu = cpu.Replace('\n'.ToString(), "");
                    cpu = cpu.Replace('\r'.ToString(), "");
                    cpu = cpu.Replace("  ", " ");

                    string board = 主板;
                    board = board.Replace('\0'.ToString(), "");
                    board = board.Replace('\x06'.ToString(), "");
                    board = board.Replace('\t'.ToString(), " ");
                    board = board.Replace('\n'.ToString(), "");
                    board = board.Replace('\r'.ToString(), "");
                    board = board.Replace("  ", " ");

                    // The checks run after cleaning, so a part made only of removed control
                    // characters counts as empty. They go network card, disk, CPU, board, and the
                    // first empty part decides the exception message.
                    if (mac == "")
                    {
                        throw new Exception("获取网卡信息失败");
                    }

                    if (disk == "")
                    {
                        throw new Exception("获取硬盘信息失败");
                    }

                    if (cpu == "")
                    {
                        throw new Exception("获取CPU信息失败");
                    }

                    if (board == "")
                    {
                        throw new Exception("获取主板信息失败");
                    }

                    // For cleaned parts "m", "d", "c" and "b" the key is "m@d@c@b". Only this
                    // successful path stores it.
                    MachineKey = string.Format("{0}@{1}@{2}@{3}", mac, disk, cpu, board);
                }

                return MachineKey;
            }
        }


        /// <summary>
        /// Prefers the lock's hardware serial. When that is null or empty it falls back to 机器码,
        /// which throws if any hardware part cannot be read.
        /// </summary>
        public string Dog锁硬件序列号 => string.IsNullOrEmpty(锁硬件序列号) ? 机器码 : 锁硬件序列号;
        #endregion

        /// <summary>
        /// Starts as an empty collection so a fresh instance exposes no null, and the setter lets
        /// callers replace it wholesale.
        /// </summary>
        public ObservableCollection<文件信息> 文件结构列表 { get; set; } = new ObservableCollection<文件信息>();

        /// <summary>
        /// Passes through the model's 开标一览表 on every read. 扩展信息 builds its rows from it.
        /// </summary>
        public ObservableCollection<BidOpening> 开标一览表 => Framework.DataModel<Model>.Current.开标一览表;

        /// <summary>
        /// Passes through the model's 投标多报价列表 under the name used for the price-detail table.
        /// </summary>
        public ObservableCollection<G7投标报价项> 报价明细设置表 => Framework.DataModel<Model>.Current.投标多报价列表;

        /// <summary>
        /// Project-lead name, ID number and certificate number are read straight from 投标信息 on every
        /// access.
        /// </summary>
        public string 负责人姓名 => Framework.DataModel<Model>.Current.投标信息.负责人姓名;

        public string 负责人身份证号 => Framework.DataModel<Model>.Current.投标信息.负责人身份证号;

        public string 负责人证书编号 => Framework.DataModel<Model>.Current.投标信息.负责人证书编号;

        /// <summary>
        /// Flattens the company library into one 企业材料 per company, each holding a 材料信息 tree of the
        /// items marked 是否选中. A new collection of new objects is built on every read, so edits to
        /// the returned objects never reach G7QYK. Categories are appended in a fixed order:
        /// project leads, qualifications, management staff, agents, performance, credit, basic
        /// certificates, finances, litigation, other proof.
        /// </summary>
        public ObservableCollection<企业材料> 投标单位
        {
            get
            {
                ObservableCollection<企业材料> InfosWhere = new ObservableCollection<企业材料>();

                // Every company in G7QYK.企业 produces an entry, even one with nothing selected,
                // whose 材料信息 list then stays empty.
                foreach (var qyinfo in G7QYK.企业)
                {
                    // Company name and identifier are copied across, and the material list is then
                    // filled category by category.
                    企业材料 QyClInfo = new 企业材料();
                    QyClInfo.企业名称 = qyinfo.企业名称;
                    QyClInfo.唯一标识 = qyinfo.唯一标识;

                    // Project leads, management staff, agents, performance and finances get a
                    // two-level tree. The item itself comes first, then one child per distinct
                    // attachment 材料名称, then one leaf under each child for every attachment that
                    // has a 文件ID.
                    foreach (var person in qyinfo.项目负责人)
                    {
                        // An unselected item is skipped entirely, attachments included.
                        if (!person.是否选中) continue;

                        // 资料名称 holds the fixed category label, and 名字 holds the person's name.
                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = "项目负责人";
                        clxxInfo.名字 = person.姓名;
                        // The item's own 资料类型 is the file type of its first certificate, or null
                        // when the list is null or empty.
                        clxxInfo.资料类型 = person.基本证件?.FirstOrDefault()?.文件类型;
                        clxxInfo.唯一标识 = person.唯一标识;

                        // GroupBy keeps groups in the order their keys first appear, and items
                        // inside a group keep their source order. The first element of a group is
                        // therefore the first certificate with that 材料名称. For example,
                        // certificates A, B, A give group A with two files, then group B with one.
                        var clgroups = person.基本证件.GroupBy(p => p.材料名称);

                        foreach (var clinfo in clgroups)
                        {
                            材料信息 clmxInfo = new 材料信息();
                            clmxInfo.资料名称 = clinfo?.FirstOrDefault()?.材料名称;
                            clmxInfo.资料类型 = clinfo?.FirstOrDefault()?.文件类型;
                            // The validity date comes from the first certificate in the group.
                            // Later certificates with the same name are not consulted.
                            clmxInfo.有效期 = clinfo?.ToList().FirstOrDefault()?.有效期;

                            // An empty validity is replaced by a fixed sentinel timestamp, so
                            // consumers always receive a value in the yyyy-MM-ddTHH:mm:ss shape.
                            if (string.IsNullOrEmpty(clmxInfo.有效期))
                            {
                                clmxInfo.有效期 = "1990-01-01T00:00:00";
                            }
                            else
                            {
                                // For project leads, a date that DateTime.Parse cannot read under
                                // the current culture is replaced by the same sentinel instead of
                                // failing the whole getter.
                                try
                                {
                                    clmxInfo.有效期 = DateTime.Parse(clmxInfo.有效期).ToString("yyyy-MM-ddTHH:mm:ss");
                                }
                                catch (Exception)
                                {
                                    clmxInfo.有效期 = "1990-01-01T00:00:00";
                                }
                            }

                            // One leaf per certificate in the group, with 文件GUID taken from the
                            // certificate's 唯一标识.
                            foreach (var clfj in clinfo.ToList())
                            {
                                // A certificate without a 文件ID gets no leaf, but its name and date
                                // may still have shaped the group node above.
                                if (string.IsNullOrEmpty(clfj.文件ID)) continue;

                                材料信息 clfjinfo = new 材料信息();
                                clfjinfo.文件ID = clfj.文件ID;
                                clfjinfo.文件GUID = clfj.唯一标识;

                                clmxInfo.子材料信息.Add(clfjinfo);
                            }

                            clxxInfo.子材料信息.Add(clmxInfo);
                        }

                        // The person node is added even when no certificate had a file ID; its
                        // group nodes then have no leaves.
                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    // Qualifications, credit, basic certificates, litigation and other proof each
                    // add a single node with no children.
                    foreach (var ryzz in qyinfo.企业资质)
                    {
                        if (!ryzz.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = ryzz.材料名称;
                        // 名字 is set to an empty string rather than left null for these
                        // company-level items.
                        clxxInfo.名字 = "";
                        clxxInfo.资料类型 = ryzz.文件类型;
                        clxxInfo.唯一标识 = ryzz.唯一标识;

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var person in qyinfo.项目管理人员)
                    {
                        if (!person.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = "项目管理人员";
                        clxxInfo.名字 = person.姓名;
                        clxxInfo.资料类型 = person.基本证件?.FirstOrDefault()?.文件类型;
                        clxxInfo.唯一标识 = person.唯一标识;

                        var clgroups = person.基本证件.GroupBy(p => p.材料名称);

                        foreach (var clinfo in clgroups)
                        {
                            材料信息 clmxInfo = new 材料信息();
                            clmxInfo.资料名称 = clinfo?.FirstOrDefault()?.材料名称;
                            clmxInfo.资料类型 = clinfo?.FirstOrDefault()?.文件类型;
                            clmxInfo.有效期 = clinfo?.ToList().FirstOrDefault()?.有效期;

                            // For management staff a non-empty validity is kept exactly as stored,
                            // with no parsing or reformatting.
                            if (string.IsNullOrEmpty(clmxInfo.有效期))
                            {
                                clmxInfo.有效期 = "1990-01-01T00:00:00";
                            }

                            foreach (var clfj in clinfo.ToList())
                            {
                                if (string.IsNullOrEmpty(clfj.文件ID)) continue;

                                材料信息 clfjinfo = new 材料信息();
                                clfjinfo.文件ID = clfj.文件ID;
                                clfjinfo.文件GUID = clfj.唯一标识;

                                clmxInfo.子材料信息.Add(clfjinfo);
                            }

                            clxxInfo.子材料信息.Add(clmxInfo);
                        }

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var person in qyinfo.授权委托人)
                    {
                        if (!person.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = "授权委托人";
                        clxxInfo.名字 = person.姓名;
                        clxxInfo.资料类型 = person.附件?.FirstOrDefault()?.文件类型;
                        clxxInfo.唯一标识 = person.唯一标识;

                        // Agents and performance records take their attachments from 附件 rather
                        // than 基本证件.
                        var clgroups = person.附件.GroupBy(p => p.材料名称);

                        foreach (var clinfo in clgroups)
                        {
                            材料信息 clmxInfo = new 材料信息();
                            clmxInfo.资料名称 = clinfo?.FirstOrDefault()?.材料名称;
                            clmxInfo.资料类型 = clinfo?.FirstOrDefault()?.文件类型;
                            clmxInfo.有效期 = clinfo?.ToList().FirstOrDefault()?.有效期;

                            if (string.IsNullOrEmpty(clmxInfo.有效期))
                            {
                                clmxInfo.有效期 = "1990-01-01T00:00:00";
                            }
                            else
                            {
                                // For agents, performance and finances a non-empty validity goes
                                // through DateTime.Parse with no catch, so an unreadable date
                                // throws out of this getter.
                                clmxInfo.有效期 = DateTime.Parse(clmxInfo.有效期).ToString("yyyy-MM-ddTHH:mm:ss");
                            }

                            foreach (var clfj in clinfo.ToList())
                            {
                                if (string.IsNullOrEmpty(clfj.文件ID)) continue;

                                材料信息 clfjinfo = new 材料信息();
                                clfjinfo.文件ID = clfj.文件ID;
                                clfjinfo.文件GUID = clfj.唯一标识;

                                clmxInfo.子材料信息.Add(clfjinfo);
                            }

                            clxxInfo.子材料信息.Add(clmxInfo);
                        }

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var person in qyinfo.企业业绩)
                    {
                        if (!person.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = "企业业绩";
                        // For performance records the display name is the record's 项目名称.
                        clxxInfo.名字 = person.项目名称;
                        clxxInfo.资料类型 = person.附件?.FirstOrDefault()?.文件类型;
                        clxxInfo.唯一标识 = person.唯一标识;

                        var clgroups = person.附件.GroupBy(p => p.材料名称);

                        foreach (var clinfo in clgroups)
                        {
                            材料信息 clmxInfo = new 材料信息();
                            clmxInfo.资料名称 = clinfo?.FirstOrDefault()?.材料名称;
                            clmxInfo.资料类型 = clinfo?.FirstOrDefault()?.文件类型;
                            clmxInfo.有效期 = clinfo?.ToList().FirstOrDefault()?.有效期;

                            if (string.IsNullOrEmpty(clmxInfo.有效期))
                            {
                                clmxInfo.有效期 = "1990-01-01T00:00:00";
                            }
                            else
                            {
                                clmxInfo.有效期 = DateTime.Parse(clmxInfo.有效期).ToString("yyyy-MM-ddTHH:mm:ss");
                            }

                            foreach (var clfj in clinfo.ToList())
                            {
                                if (string.IsNullOrEmpty(clfj.文件ID)) continue;

                                材料信息 clfjinfo = new 材料信息();
                                clfjinfo.文件ID = clfj.文件ID;
                                clfjinfo.文件GUID = clfj.唯一标识;

                                clmxInfo.子材料信息.Add(clfjinfo);
                            }

                            clxxInfo.子材料信息.Add(clmxInfo);
                        }

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var ryzz in qyinfo.企业信誉)
                    {
                        if (!ryzz.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        // Credit records fall back from 材料名称 to 项目名称 for the label, and use "/"
                        // when no file type is recorded.
                        clxxInfo.资料名称 = !string.IsNullOrEmpty(ryzz.材料名称) ? ryzz.材料名称 : ryzz.项目名称;
                        clxxInfo.名字 = ryzz.项目名称;
                        clxxInfo.资料类型 = string.IsNullOrEmpty(ryzz.文件类型) ? "/" : ryzz.文件类型;
                        clxxInfo.唯一标识 = ryzz.唯一标识;

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var jbinfo in qyinfo.基本证件)
                    {
                        if (!jbinfo.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = jbinfo.材料名称;
                        // Basic certificates, like qualifications, carry an empty 名字 and no child
                        // nodes.
                        clxxInfo.名字 = "";
                        clxxInfo.资料类型 = jbinfo.文件类型;
                        clxxInfo.唯一标识 = jbinfo.唯一标识;

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var cwinfo in qyinfo.财务状况)
                    {
                        if (!cwinfo.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        // The financial item's own label is the 材料名称 of its first attachment. The
                        // null-conditional gives null when the list is empty.
                        clxxInfo.资料名称 = cwinfo.附件.FirstOrDefault()?.材料名称;
                        clxxInfo.名字 = "";
                        clxxInfo.资料类型 = cwinfo.附件?.FirstOrDefault()?.文件类型;
                        clxxInfo.唯一标识 = cwinfo.唯一标识;

                        // Financial attachments are grouped and given leaves the same way as the
                        // person categories.
                        var clgroups = cwinfo.附件.GroupBy(p => p.材料名称);

                        foreach (var clinfo in clgroups)
                        {
                            材料信息 clmxInfo = new 材料信息();
                            clmxInfo.资料名称 = clinfo?.FirstOrDefault()?.材料名称;
                            clmxInfo.资料类型 = clinfo?.FirstOrDefault()?.文件类型;
                            clmxInfo.有效期 = clinfo?.ToList().FirstOrDefault()?.有效期;

                            if (string.IsNullOrEmpty(clmxInfo.有效期))
                            {
                                clmxInfo.有效期 = "1990-01-01T00:00:00";
                            }
                            else
                            {
                                clmxInfo.有效期 = DateTime.Parse(clmxInfo.有效期).ToString("yyyy-MM-ddTHH:mm:ss");
                            }

                            foreach (var clfj in clinfo.ToList())
                            {
                                if (string.IsNullOrEmpty(clfj.文件ID)) continue;

                                材料信息 clfjinfo = new 材料信息();
                                clfjinfo.文件ID = clfj.文件ID;
                                clfjinfo.文件GUID = clfj.唯一标识;

                                clmxInfo.子材料信息.Add(clfjinfo);
                            }

                            clxxInfo.子材料信息.Add(clmxInfo);
                        }

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var ryzz in qyinfo.诉讼仲裁)
                    {
                        if (!ryzz.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = ryzz.材料名称;
                        clxxInfo.名字 = "";
                        clxxInfo.资料类型 = ryzz.文件类型;
                        clxxInfo.唯一标识 = ryzz.唯一标识;

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    foreach (var qtbj in qyinfo.其他投标证明材料)
                    {
                        if (!qtbj.是否选中) continue;

                        材料信息 clxxInfo = new 材料信息();
                        clxxInfo.资料名称 = qtbj.材料名称;
                        // Other proof items use their own 名称 as the display name.
                        clxxInfo.名字 = qtbj.名称;
                        clxxInfo.资料类型 = qtbj.文件类型;
                        clxxInfo.唯一标识 = qtbj.唯一标识;

                        QyClInfo.材料信息.Add(clxxInfo);
                    }

                    // The company is added only after all ten categories have been processed, so
                    // its material list is complete when it appears in the result.
                    InfosWhere.Add(QyClInfo);
                }

                return InfosWhere;
            }
        }

        /// <summary>
        /// Recasts each row of 开标一览表 as an 扩展信息 with a display name, unit and category code. Output
        /// keeps the source order, with exactly one row per input row.
        /// </summary>
        public ObservableCollection<扩展信息> 扩展信息
        {
            get
            {
                var DataSource = 开标一览表.Clone();
                ObservableCollection<扩展信息> ExtInfos = new ObservableCollection<扩展信息>();

                foreach (var info in DataSource)
                {
                    扩展信息 ExtInfo = new 扩展信息();


                    // Matching is exact on the whole string, including the full-width parentheses.
                    // "投标总价(元)" written with ASCII parentheses therefore falls to the default case
                    // and gets no unit or code.
                    switch (info.列名称)
                    {
                        // "投标总价（元）" becomes 列名称 "投标总价", 单位 "元" and 类别 "Tbzj"; the unit is cut from
                        // the name and moved into its own field.
                        case "投标总价（元）":
                            ExtInfo.列名称 = info.列名称.Replace("（元）", "");
                            ExtInfo.单位 = "元";
                            ExtInfo.类别 = "Tbzj";
                            break;
                        // In the same way, "工期（日历天）" gives name "工期", unit "日历天" and code "Gq".
                        case "工期（日历天）":
                            ExtInfo.列名称 = info.列名称.Replace("（日历天）", "");
                            ExtInfo.单位 = "日历天";
                            ExtInfo.类别 = "Gq";
                            break;
                        // The project-lead column is relabelled "项目经理" with code "Xmjl". Quality
                        // standard keeps its name and gets "ZLCN".
                        case "项目负责人":
                            ExtInfo.列名称 = "项目经理";
                            ExtInfo.单位 = "";
                            ExtInfo.类别 = "Xmjl";
                            break;
                        case "质量标准":
                            ExtInfo.列名称 = "质量标准";
                            ExtInfo.单位 = "";
                            ExtInfo.类别 = "ZLCN";
                            break;
                        // Any other column keeps its name, with an empty unit and code rather than
                        // null.
                        default:
                            ExtInfo.列名称 = info.列名称;
                            ExtInfo.单位 = "";
                            ExtInfo.类别 = "";
                            break;
                    }

                    // The cell content is copied unchanged, whichever case matched.
                    ExtInfo.列内容 = info.列内容;

                    ExtInfos.Add(ExtInfo);
                }

                return ExtInfos;
            }
        }

        /// <summary>
        /// Joins EHash, 数字签名, section number, section name, bidder name and software name with
        /// underscores, then encrypts the result with Security.Service.EncryptByCertKey. Null parts
        /// become empty in the interpolated string. Values "h", "s", "B1", "N", "O", "S" give
        /// "h_s_B1_N_O_S" before encryption, and a consortium bid with no lead leaves the bidder
        /// slot empty.
        /// </summary>
        public string 信封校验码 => Security.Service.EncryptByCertKey("YOUR_CERT_KEY_16",
            $"{EHash}_{数字签名}_{标段编号}_{标段名称}_{投标单位名称}_{软件名称}");

        /// <summary>
        /// Builds the bid's table of contents as header rows and file rows, each carrying an
        /// outline number in 文件目录结构. Only two profession tags are handled; any other tag returns an
        /// empty collection. Rows come out in insertion order, not sorted by outline number.
        /// </summary>
        public ObservableCollection<TBFile> 投标文件列表
        {
            get
            {
                // dir is the template folder. A file's presence there decides whether its row is
                // added, while signing and hashing always use the generated copy under
                // 标书\投标文件\BiaoShu in the same work directory.
                string dir = System.IO.Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "示范文本");

                ObservableCollection<TBFile> Files = new ObservableCollection<TBFile>();
                // Elevator goods layout, with qualification, business and technical sections under
                // headers "2", "3" and "4". The cover and the enterprise information rows are
                // added without any template check, so their BiaoShu PDFs must exist because they
                // are hashed.
                if (ServiceManager.Region.专业标识 == "aldavo.房建市政.货物电梯（7.0平台）")
                {
                    #region 货物（电梯）
                    // 投标文件格式
                    Files.Add(GetTbFile("投标文件格式", "-1", "", "1", "", "1", ""));
                    // 封面
                    Files.Add(GetTbFile("一、封面", "0", "一、封面.pdf", "1.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\一、封面.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\一、封面.pdf")));
                    // 资审文件
                    Files.Add(GetTbFile("资格审查文件", "-1", "", "2", "", "1", ""));
                    // 企业基本信息
                    Files.Add(GetTbFile("二、企业基本信息", "14", "二、企业基本信息.pdf", "2.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二、企业基本信息.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二、企业基本信息.pdf")));
                    // Optional rows are added only when the template folder has a PDF of exactly
                    // that name. The BiaoShu copy must then exist too: GetTbFile hashes it with
                    // FileMode.Open, which throws when the file is absent, whereas SignPDFFile
                    // alone would just return an empty signature.
                    if (File.Exists(dir + "\\(一)、投标人基本情况表.pdf"))
                        Files.Add(GetTbFile("(一)、投标人基本情况表", "14", "(一)、投标人基本情况表.pdf", "2.1.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(一)、投标人基本情况表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(一)、投标人基本情况表.pdf")));
                    if (File.Exists(dir + "\\(二)、住建部门所发资质证书.pdf"))
                        Files.Add(GetTbFile("(二)、住建部门所发资质证书", "14", "(二)、住建部门所发资质证书.pdf", "2.1.2", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(二)、住建部门所发资质证书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(二)、住建部门所发资质证书.pdf")));
                    if (File.Exists(dir + "\\(三)、其他部门所发相关证书.pdf"))
                        Files.Add(GetTbFile("(三)、其他部门所发相关证书", "14", "(三)、其他部门所发相关证书.pdf", "2.1.3", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(三)、其他部门所发相关证书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(三)、其他部门所发相关证书.pdf")));
                    if (File.Exists(dir + "\\(四)、具备注册建造师资格项目负责人.pdf"))
                        Files.Add(GetTbFile("(四)、具备注册建造师资格项目负责人", "14", "(四)、具备注册建造师资格项目负责人.pdf", "2.1.4", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(四)、具备注册建造师资格项目负责人.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(四)、具备注册建造师资格项目负责人.pdf")));
                    if (File.Exists(dir + "\\(四)、项目负责人.pdf"))
                        Files.Add(GetTbFile("(四)、项目负责人", "14", "(四)、项目负责人.pdf", "2.1.4", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(四)、项目负责人.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(四)、项目负责人.pdf")));
                    if (File.Exists(dir + "\\(五)、其他人员.pdf"))
                        Files.Add(GetTbFile("(五)、其他人员", "14", "(五)、其他人员.pdf", "2.1.5", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(五)、其他人员.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(五)、其他人员.pdf")));
                    if (File.Exists(dir + "\\(六)、业绩与投标.pdf"))
                        Files.Add(GetTbFile("(六)、业绩与投标", "14", "(六)、业绩与投标.pdf", "2.1.6", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(六)、业绩与投标.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(六)、业绩与投标.pdf")));
                    if (File.Exists(dir + "\\(七)、企业获奖.pdf"))
                        Files.Add(GetTbFile("(七)、企业获奖", "14", "(七)、企业获奖.pdf", "2.1.7", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(七)、企业获奖.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(七)、企业获奖.pdf")));
                    if (File.Exists(dir + "\\(八)、其他扫描.pdf"))
                        Files.Add(GetTbFile("(八)、其他扫描", "14", "(八)、其他扫描.pdf", "2.1.8", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(八)、其他扫描.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(八)、其他扫描.pdf")));
                    if (File.Exists(dir + "\\(九)、财务报表.pdf"))
                        Files.Add(GetTbFile("(九)、财务报表", "14", "(九)、财务报表.pdf", "2.1.9", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(九)、财务报表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(九)、财务报表.pdf")));
                    // 制造厂商资格声明
                    if (File.Exists(dir + "\\三、制造厂商资格声明.pdf"))
                        Files.Add(GetTbFile("三、制造厂商资格声明", "12", "三、制造厂商资格声明.pdf", "2.2", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\三、制造厂商资格声明.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\三、制造厂商资格声明.pdf")));
                    // 制造厂商专项授权书
                    if (File.Exists(dir + "\\四、制造厂商专项授权书.pdf"))
                        Files.Add(GetTbFile("四、制造厂商专项授权书", "12", "四、制造厂商专项授权书.pdf", "2.3", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\四、制造厂商专项授权书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\四、制造厂商专项授权书.pdf")));
                    // 销售代理商资格声明
                    if (File.Exists(dir + "\\五、销售代理商资格声明.pdf"))
                        Files.Add(GetTbFile("五、销售代理商资格声明", "12", "五、销售代理商资格声明.pdf", "2.4", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\五、销售代理商资格声明.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\五、销售代理商资格声明.pdf")));
                    // 制造厂商出具的产品质量证明书
                    if (File.Exists(dir + "\\六、制造厂商出具的产品质量证明书.pdf"))
                        Files.Add(GetTbFile("六、制造厂商出具的产品质量证明书", "12", "六、制造厂商出具的产品质量证明书.pdf", "2.5", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\六、制造厂商出具的产品质量证明书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\六、制造厂商出具的产品质量证明书.pdf")));
                    // 其他材料（资格审查）
                    if (File.Exists(dir + "\\七、其他材料（资格审查）.pdf"))
                        Files.Add(GetTbFile("七、其他材料（资格审查）", "12", "七、其他材料（资格审查）.pdf", "2.6", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\七、其他材料（资格审查）.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\七、其他材料（资格审查）.pdf")));
                    // Type codes such as "4" here, "12" and "14" above are stored on the row as
                    // given, and nothing in this class interprets them.
                    if (File.Exists(dir + "\\八、联合体投标协议.pdf"))
                        Files.Add(GetTbFile("八、联合体投标协议", "4", "八、联合体投标协议.pdf", "2.7", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\八、联合体投标协议.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\八、联合体投标协议.pdf")));
                    if (File.Exists(dir + "\\七、国家实行强制性认证的证书、生产许可证.pdf"))
                        Files.Add(GetTbFile("七、国家实行强制性认证的证书、生产许可证", "12", "七、国家实行强制性认证的证书、生产许可证.pdf", "2.6", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\七、国家实行强制性认证的证书、生产许可证.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\七、国家实行强制性认证的证书、生产许可证.pdf")));
                    if (File.Exists(dir + "\\八、ISO质量管理体系认证证书.pdf"))
                        Files.Add(GetTbFile("八、ISO质量管理体系认证证书", "12", "八、ISO质量管理体系认证证书.pdf", "2.7", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\八、ISO质量管理体系认证证书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\八、ISO质量管理体系认证证书.pdf")));
                    if (File.Exists(dir + "\\九、安装资质证书.pdf"))
                        Files.Add(GetTbFile("九、安装资质证书", "12", "九、安装资质证书.pdf", "2.8", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\九、安装资质证书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\九、安装资质证书.pdf")));
                    if (File.Exists(dir + "\\十、投标货物产品样本及检测报告、鉴定证书.pdf"))
                        Files.Add(GetTbFile("十、投标货物产品样本及检测报告、鉴定证书", "12", "十、投标货物产品样本及检测报告、鉴定证书.pdf", "2.9", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十、投标货物产品样本及检测报告、鉴定证书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十、投标货物产品样本及检测报告、鉴定证书.pdf")));
                    if (File.Exists(dir + "\\十一、投标保证金缴纳证明材料.pdf"))
                        Files.Add(GetTbFile("十一、投标保证金缴纳证明材料", "12", "十一、投标保证金缴纳证明材料.pdf", "2.10", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十一、投标保证金缴纳证明材料.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十一、投标保证金缴纳证明材料.pdf")));
                    if (File.Exists(dir + "\\十二、联合体投标协议.pdf"))
                        Files.Add(GetTbFile("十二、联合体投标协议", "12", "十二、联合体投标协议.pdf", "2.11", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十二、联合体投标协议.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十二、联合体投标协议.pdf")));
                    // Header rows use type "-1" with no file name, signature or path, so GetTbFile
                    // skips hashing them. They only open a numbered section.
                    Files.Add(GetTbFile("商务文件", "-1", "", "3", "", "1", ""));
                    // 法定代表人身份证明
                    if (File.Exists(dir + "\\九、法定代表人身份证明.pdf"))
                        Files.Add(GetTbFile("九、法定代表人身份证明", "3", "九、法定代表人身份证明.pdf", "3.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\九、法定代表人身份证明.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\九、法定代表人身份证明.pdf")));
                    // 法定代表人授权书
                    if (File.Exists(dir + "\\十、授权委托书.pdf"))
                        Files.Add(GetTbFile("十、授权委托书", "3", "十、授权委托书.pdf", "3.2", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十、授权委托书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十、授权委托书.pdf")));
                    // 投标函
                    if (File.Exists(dir + "\\十一、投标函.pdf"))
                        Files.Add(GetTbFile("十一、投标函", "1", "十一、投标函.pdf", "3.3", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十一、投标函.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十一、投标函.pdf")));
                    if (File.Exists(dir + "\\十二、投标报价.pdf"))
                        Files.Add(GetTbFile("十二、投标报价", "12", "十二、投标报价.pdf", "3.4", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十二、投标报价.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十二、投标报价.pdf")));
                    if (File.Exists(dir + "\\十三、技术培训、售后服务及维保承诺文件.pdf"))
                        Files.Add(GetTbFile("十三、技术培训、售后服务及维保承诺文件", "12", "十三、技术培训、售后服务及维保承诺文件.pdf", "3.5", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十三、技术培训、售后服务及维保承诺文件.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十三、技术培训、售后服务及维保承诺文件.pdf")));
                    // 商务和技术偏差表
                    if (File.Exists(dir + "\\十四、商务和技术偏差表.pdf"))
                        Files.Add(GetTbFile("十四、商务和技术偏差表", "12", "十四、商务和技术偏差表.pdf", "3.6", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十四、商务和技术偏差表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十四、商务和技术偏差表.pdf")));
                    if (File.Exists(dir + "\\十五、投标主要设备（部件）、外购件（含材料）明细表.pdf"))
                        Files.Add(GetTbFile("十五、投标主要设备（部件）、外购件（含材料）明细表", "12", "十五、投标主要设备（部件）、外购件（含材料）明细表.pdf", "3.7", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十五、投标主要设备（部件）、外购件（含材料）明细表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十五、投标主要设备（部件）、外购件（含材料）明细表.pdf")));
                    if (File.Exists(dir + "\\十六、投标主要设备（部件）配置情况一览表.pdf"))
                        Files.Add(GetTbFile("十六、投标主要设备（部件）配置情况一览表", "12", "十六、投标主要设备（部件）配置情况一览表.pdf", "3.8", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十六、投标主要设备（部件）配置情况一览表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十六、投标主要设备（部件）配置情况一览表.pdf")));
                    if (File.Exists(dir + "\\十七、技术规格书.pdf"))
                        Files.Add(GetTbFile("十七、技术规格书", "12", "十七、技术规格书.pdf", "3.9", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十七、技术规格书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十七、技术规格书.pdf")));
                    if (File.Exists(dir + "\\十八、诚信投标承诺书.pdf"))
                        Files.Add(GetTbFile("十八、诚信投标承诺书", "12", "十八、诚信投标承诺书.pdf", "3.10", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十八、诚信投标承诺书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十八、诚信投标承诺书.pdf")));
                    // 其他资料
                    if (File.Exists(dir + "\\十九、其他材料（商务文件）.pdf"))
                        Files.Add(GetTbFile("十九、其他材料（商务文件）", "12", "十九、其他材料（商务文件）.pdf", "3.11", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十九、其他材料（商务文件）.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十九、其他材料（商务文件）.pdf")));
                    // A second naming series, numbered 2.12 to 2.23, is checked the same way. Any
                    // that exist are listed under header "2" even though they come after the
                    // business header in the list.
                    if (File.Exists(dir + "\\十三、法定代表人身份证明.pdf"))
                        Files.Add(GetTbFile("十三、法定代表人身份证明", "12", "十三、法定代表人身份证明.pdf", "2.12", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十三、法定代表人身份证明.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十三、法定代表人身份证明.pdf")));
                    if (File.Exists(dir + "\\十四、授权委托书.pdf"))
                        Files.Add(GetTbFile("十四、授权委托书", "12", "十四、授权委托书.pdf", "2.13", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十四、授权委托书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十四、授权委托书.pdf")));
                    if (File.Exists(dir + "\\十五、投标函.pdf"))
                        Files.Add(GetTbFile("十五、投标函", "12", "十五、投标函.pdf", "2.14", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十五、投标函.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十五、投标函.pdf")));
                    if (File.Exists(dir + "\\十六、投标报价汇总表.pdf"))
                        Files.Add(GetTbFile("十六、投标报价汇总表", "12", "十六、投标报价汇总表.pdf", "2.15", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十六、投标报价汇总表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十六、投标报价汇总表.pdf")));
                    if (File.Exists(dir + "\\十七、技术培训、售后服务及维保承诺文件.pdf"))
                        Files.Add(GetTbFile("十七、技术培训、售后服务及维保承诺文件", "12", "十七、技术培训、售后服务及维保承诺文件.pdf", "2.16", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十七、技术培训、售后服务及维保承诺文件.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十七、技术培训、售后服务及维保承诺文件.pdf")));
                    if (File.Exists(dir + "\\十八、商务和技术偏差表.pdf"))
                        Files.Add(GetTbFile("十八、商务和技术偏差表", "12", "十八、商务和技术偏差表.pdf", "2.17", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十八、商务和技术偏差表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十八、商务和技术偏差表.pdf")));
                    if (File.Exists(dir + "\\十九、投标主要设备（部件）、外购件（含材料）明细表.pdf"))
                        Files.Add(GetTbFile("十九、投标主要设备（部件）、外购件（含材料）明细表", "4", "十九、投标主要设备（部件）、外购件（含材料）明细表.pdf", "2.18", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十九、投标主要设备（部件）、外购件（含材料）明细表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十九、投标主要设备（部件）、外购件（含材料）明细表.pdf")));
                    if (File.Exists(dir + "\\二十、投标主要设备（部件）配置情况一览表.pdf"))
                        Files.Add(GetTbFile("二十、投标主要设备（部件）配置情况一览表", "4", "二十、投标主要设备（部件）配置情况一览表.pdf", "2.19", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二十、投标主要设备（部件）配置情况一览表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二十、投标主要设备（部件）配置情况一览表.pdf")));
                    if (File.Exists(dir + "\\二十一、技术参数响应表.pdf"))
                        Files.Add(GetTbFile("二十一、技术参数响应表", "4", "二十一、技术参数响应表.pdf", "2.20", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二十一、技术参数响应表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二十一、技术参数响应表.pdf")));
                    if (File.Exists(dir + "\\二十二、技术规格书.pdf"))
                        Files.Add(GetTbFile("二十二、技术规格书", "4", "二十二、技术规格书.pdf", "2.21", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二十二、技术规格书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二十二、技术规格书.pdf")));
                    if (File.Exists(dir + "\\二十三、诚信投标承诺书.pdf"))
                        Files.Add(GetTbFile("二十三、诚信投标承诺书", "4", "二十三、诚信投标承诺书.pdf", "2.22", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二十三、诚信投标承诺书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二十三、诚信投标承诺书.pdf")));
                    if (File.Exists(dir + "\\二十四、其他材料.pdf"))
                        Files.Add(GetTbFile("二十四、其他材料", "4", "二十四、其他材料.pdf", "2.23", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二十四、其他材料.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二十四、其他材料.pdf")));
                    // 技术文件
                    if (DataModel<Model>.Current.技术文件.Count > 0)
                    {
                        // The technical header "4" is emitted only when the model has at least one
                        // technical node.
                        Files.Add(GetTbFile("技术文件", "-1", "", "4", "", "1", ""));
                        // index counts nodes from 1 and advances for every node, including those
                        // numbered by their own address. Outline numbers can therefore skip: with
                        // three nodes where the second has an address, the rows are "4.1", that
                        // address, then "4.3".
                        int index = 0;
                        foreach (TemplateNode node in DataModel<Model>.Current.技术文件)
                        {
                            index++;
                            // A node's PDF is named after its BookMark. The BiaoShu copy is hashed
                            // without any existence check, so it must be present.
                            if (string.IsNullOrEmpty(node.评标点查看地址))
                                Files.Add(GetTbFile($"{node.BookMark}", "7", $"{node.BookMark}.pdf", "4." + index, SignPDFFile(WorkDir($"标书\\投标文件\\BiaoShu\\{node.BookMark}.pdf")), "1", WorkDir($"标书\\投标文件\\BiaoShu\\{node.BookMark}.pdf")));
                            else
                                Files.Add(GetTbFile($"{node.BookMark}", "7", $"{node.BookMark}.pdf", $"{node.评标点查看地址}", SignPDFFile(WorkDir($"标书\\投标文件\\BiaoShu\\{node.BookMark}.pdf")), "1", WorkDir($"标书\\投标文件\\BiaoShu\\{node.BookMark}.pdf")));
                        }
                    }

                    if (File.Exists(dir + "\\二十一、其他材料（技术文件）.pdf"))
                    {
                        // Numbered after the technical files, under their header "4". With three
                        // nodes this is "4.4", a header-style row with no signature or hash,
                        // followed by its signed child "4.4.1". With no nodes it is "4.1".
                        Files.Add(GetTbFile("二十一、其他材料（技术文件）", "12", "二十一、其他材料（技术文件）.pdf", $"4.{DataModel<Model>.Current.技术文件.Count + 1}", "", "1", ""));
                        Files.Add(GetTbFile("二十一、其他材料（技术文件）", "12", "二十一、其他材料（技术文件）.pdf", $"4.{DataModel<Model>.Current.技术文件.Count + 1}.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二十一、其他材料（技术文件）.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二十一、其他材料（技术文件）.pdf")));
                    }

                    // An alternatively named extra-material file is handled like the block above,
                    // with the same 4.(count+1) numbering.
                    if (File.Exists(dir + "\\二十六、其他材料（技术文件）.pdf"))
                    {
                        Files.Add(GetTbFile("二十六、其他材料（技术文件）", "12", "二十六、其他材料（技术文件）.pdf", $"4.{DataModel<Model>.Current.技术文件.Count + 1}", "", "1", ""));
                        Files.Add(GetTbFile("二十六、其他材料（技术文件）", "12", "二十六、其他材料（技术文件）.pdf", $"4.{DataModel<Model>.Current.技术文件.Count + 1}.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二十六、其他材料（技术文件）.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二十六、其他材料（技术文件）.pdf")));
                    }
                    // When the project has a bill of quantities, its PDF is listed as "3.12" at
                    // the very end, after the technical rows.
                    if (DataModel<Model>.Current.项目信息.是否有清单)
                        Files.Add(GetTbFile("工程量清单", "12", "工程量清单.pdf", "3.12", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\工程量清单.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\工程量清单.pdf")));

                    for (int i = Files.Count - 1; i >= 0; i--)
                    {
                        if (Files[i] == null)
                        {
                            Files.Remove(Files[i]);
                        }
                    }
                    #endregion
                    // Returning here keeps the second layout below from running for this tag.
                    return Files;
                }
                // Second goods layout, with qualification under "2", business under "3" and
                // technical under "5". It falls through to the shared return at the end.
                if (ServiceManager.Region.专业标识 == "aldavo.房建市政.货物(智能化供配电暖通)")
                {
                    #region 智能化供配电暖通
                    // 投标文件格式
                    Files.Add(GetTbFile("投标文件格式", "-1", "", "1", "", "1", ""));
                    // 封面
                    Files.Add(GetTbFile("一、封面", "0", "一、封面.pdf", "1.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\一、封面.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\一、封面.pdf")));
                    // 资审文件
                    Files.Add(GetTbFile("资格审查文件", "-1", "", "2", "", "1", ""));
                    // 企业基本信息
                    Files.Add(GetTbFile("二、企业基本信息", "14", "二、企业基本信息.pdf", "2.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\二、企业基本信息.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\二、企业基本信息.pdf")));
                    if (File.Exists(dir + "\\(一)、投标人基本情况表.pdf"))
                        Files.Add(GetTbFile("(一)、投标人基本情况表", "14", "(一)、投标人基本情况表.pdf", "2.1.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(一)、投标人基本情况表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(一)、投标人基本情况表.pdf")));
                    if (File.Exists(dir + "\\(二)、住建部门所发资质证书.pdf"))
                        Files.Add(GetTbFile("(二)、住建部门所发资质证书", "14", "(二)、住建部门所发资质证书.pdf", "2.1.2", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(二)、住建部门所发资质证书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(二)、住建部门所发资质证书.pdf")));
                    if (File.Exists(dir + "\\(三)、其他部门所发相关证书.pdf"))
                        Files.Add(GetTbFile("(三)、其他部门所发相关证书", "14", "(三)、其他部门所发相关证书.pdf", "2.1.3", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(三)、其他部门所发相关证书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(三)、其他部门所发相关证书.pdf")));
                    if (File.Exists(dir + "\\(四)、具备注册建造师资格项目负责人.pdf"))
                        Files.Add(GetTbFile("(四)、具备注册建造师资格项目负责人", "14", "(四)、具备注册建造师资格项目负责人.pdf", "2.1.4", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(四)、具备注册建造师资格项目负责人.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(四)、具备注册建造师资格项目负责人.pdf")));
                    if (File.Exists(dir + "\\(五)、其他人员.pdf"))
                        Files.Add(GetTbFile("(五)、其他人员", "14", "(五)、其他人员.pdf", "2.1.5", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(五)、其他人员.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(五)、其他人员.pdf")));
                    if (File.Exists(dir + "\\(六)、业绩与投标.pdf"))
                        Files.Add(GetTbFile("(六)、业绩与投标", "14", "(六)、业绩与投标.pdf", "2.1.6", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(六)、业绩与投标.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(六)、业绩与投标.pdf")));
                    if (File.Exists(dir + "\\(七)、企业获奖.pdf"))
                        Files.Add(GetTbFile("(七)、企业获奖", "14", "(七)、企业获奖.pdf", "2.1.7", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(七)、企业获奖.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(七)、企业获奖.pdf")));
                    if (File.Exists(dir + "\\(八)、其他扫描.pdf"))
                        Files.Add(GetTbFile("(八)、其他扫描", "14", "(八)、其他扫描.pdf", "2.1.8", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\(八)、其他扫描.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\(八)、其他扫描.pdf")));
                    // 其他材料（资格审查）
                    if (File.Exists(dir + "\\三、其他材料（资格审查）.pdf"))
                        Files.Add(GetTbFile("三、其他材料（资格审查）", "12", "三、其他材料（资格审查）.pdf", "2.2", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\三、其他材料（资格审查）.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\三、其他材料（资格审查）.pdf")));
                    if (File.Exists(dir + "\\四、联合体投标协议.pdf"))
                        Files.Add(GetTbFile("四、联合体投标协议", "4", "四、联合体投标协议.pdf", "2.3", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\四、联合体投标协议.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\四、联合体投标协议.pdf")));

                    // Business header "3". In this layout the authorisation letter "六、授权委托书" below
                    // is added without a template check, so its BiaoShu PDF must exist.
                    Files.Add(GetTbFile("商务文件", "-1", "", "3", "", "1", ""));
                    // 法定代表人身份证明
                    if (File.Exists(dir + "\\五、法定代表人身份证明.pdf"))
                        Files.Add(GetTbFile("五、法定代表人身份证明", "3", "五、法定代表人身份证明.pdf", "3.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\五、法定代表人身份证明.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\五、法定代表人身份证明.pdf")));
                    // 法定代表人授权书
                    Files.Add(GetTbFile("六、授权委托书", "3", "六、授权委托书.pdf", "3.2", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\六、授权委托书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\六、授权委托书.pdf")));
                    // 投标函
                    if (File.Exists(dir + "\\七、投标函.pdf"))
                        Files.Add(GetTbFile("七、投标函", "1", "七、投标函.pdf", "3.3", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\七、投标函.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\七、投标函.pdf")));
                    if (File.Exists(dir + "\\八、投标报价.pdf"))
                        Files.Add(GetTbFile("八、投标报价", "12", "八、投标报价.pdf", "3.4", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\八、投标报价.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\八、投标报价.pdf")));
                    if (File.Exists(dir + "\\九、技术培训、售后服务及维保承诺文件.pdf"))
                        Files.Add(GetTbFile("九、技术培训、售后服务及维保承诺文件", "12", "九、技术培训、售后服务及维保承诺文件.pdf", "3.5", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\九、技术培训、售后服务及维保承诺文件.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\九、技术培训、售后服务及维保承诺文件.pdf")));
                    // 商务和技术偏差表
                    if (File.Exists(dir + "\\十、商务和技术偏差表.pdf"))
                        Files.Add(GetTbFile("十、商务和技术偏差表", "12", "十、商务和技术偏差表.pdf", "3.6", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十、商务和技术偏差表.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十、商务和技术偏差表.pdf")));
                    if (File.Exists(dir + "\\十一、诚信投标承诺书.pdf"))
                        Files.Add(GetTbFile("十一、诚信投标承诺书", "12", "十一、诚信投标承诺书.pdf", "3.7", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十一、诚信投标承诺书.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十一、诚信投标承诺书.pdf")));

                    // 其他材料
                    if (File.Exists(dir + "\\十二、其他材料（商务文件）.pdf"))
                        Files.Add(GetTbFile("十二、其他材料（商务文件）", "12", "十二、其他材料（商务文件）.pdf", "3.8", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十二、其他材料（商务文件）.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十二、其他材料（商务文件）.pdf")));

                    // 技术文件
                    if (DataModel<Model>.Current.技术文件.Count > 0)
                    {
                        // Technical files sit under "5" here, not "4" as in the elevator layout.
                        Files.Add(GetTbFile("技术文件", "-1", "", "5", "", "1", ""));
                        // i counts from 1. Each node adds an unsigned, unhashed header row "5.i"
                        // and a signed, hashed row "5.i.1" for the same PDF, so two nodes give
                        // 5.1, 5.1.1, 5.2, 5.2.1.
                        int i = 1;
                        foreach (TemplateNode node in DataModel<Model>.Current.技术文件)
                        {
                            Files.Add(GetTbFile($"{node.BookMark}", "7", $"{node.BookMark}.pdf", $"5.{i}", "", "1", ""));
                            Files.Add(GetTbFile($"{node.BookMark}", "7", $"{node.BookMark}.pdf", $"5.{i}.1", SignPDFFile(WorkDir($"标书\\投标文件\\BiaoShu\\{node.BookMark}.pdf")), "1", WorkDir($"标书\\投标文件\\BiaoShu\\{node.BookMark}.pdf")));
                            i++;
                        }
                    }

                    // The extra technical material follows the nodes. With two nodes it becomes
                    // "5.3" and "5.3.1"; with none it is "5.1" and "5.1.1", even though header "5"
                    // was not emitted.
                    if (File.Exists(dir + "\\十五、其他材料（技术文件）.pdf"))
                    {
                        Files.Add(GetTbFile("十五、其他材料（技术文件）", "12", "十五、其他材料（技术文件）.pdf", $"5.{DataModel<Model>.Current.技术文件.Count + 1}", "", "1", ""));
                        Files.Add(GetTbFile("十五、其他材料（技术文件）", "12", "十五、其他材料（技术文件）.pdf", $"5.{DataModel<Model>.Current.技术文件.Count + 1}.1", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\十五、其他材料（技术文件）.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\十五、其他材料（技术文件）.pdf")));
                    }

                    // The bill of quantities is "3.9" here, again appended after the technical
                    // rows.
                    if (DataModel<Model>.Current.项目信息.是否有清单)
                        Files.Add(GetTbFile("工程量清单", "12", "工程量清单.pdf", "3.9", SignPDFFile(WorkDir("标书\\投标文件\\BiaoShu\\工程量清单.pdf")), "1", WorkDir("标书\\投标文件\\BiaoShu\\工程量清单.pdf")));
                    for (int i = Files.Count - 1; i >= 0; i--)
                    {
                        if (Files[i] == null)
                        {
                            Files.Remove(Files[i]);
                        }
                    }
                    #endregion
                }
                // Reached by the second layout and by any unrecognised tag; for an unrecognised
                // tag Files is still empty.
                return Files;
            }
        }

        /// <summary>
        /// Resolves a backslash-separated relative path against the current solution's work
        /// directory. Every path passed in here is relative.
        /// </summary>
        private static string WorkDir(string value)
        {
            return Path.Combine(Framework.ServiceManager.SlnService.CurrentSln.WorkDir, value);
        }

        /// <summary>
        /// Tender tool version and tender document identifier are read through from the model on
        /// each access.
        /// </summary>
        public string 招标工具版本 => DataModel<Model>.Current.招标工具版本;

        public string 招标标书唯一标识 => DataModel<Model>.Current.招标标书唯一标识;

        /// <summary>
        /// Returns a fixed literal company name on every read; the value does not come from the
        /// model.
        /// </summary>
        public string 公司名称 => "示例软件股份有限公司";

        /// <summary>
        /// MD5 of the lock serial followed by the project creation time, lower-cased. It uses
        /// 锁硬件序列号 directly, not the fallback in Dog锁硬件序列号. With no lock serial, a null simply
        /// concatenates as empty and only the creation time contributes.
        /// </summary>
        public string 投标文件校验码 => MD5Helper.CreateMD5Hash(锁硬件序列号 + 工程创建时间).ToLower();

        /// <summary>
        /// The creation time as stored. It is concatenated verbatim into 投标文件校验码, so its exact text
        /// format affects that hash.
        /// </summary>
        public string 工程创建时间 => DataModel<Model>.Current.项目信息扩展.工程创建时间;

        /// <summary>
        /// Formats the current local time on every read, so two reads can differ; the value is
        /// never stored.
        /// </summary>
        public string 工程生成时间 => DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");

        /// <summary>
        /// Encrypts 投标文件校验码 with the same certificate-key helper used by 信封校验码.
        /// </summary>
        public string 校验码 => Security.Service.EncryptByCertKey("YOUR_CERT_KEY_16",
            投标文件校验码);

        /// <summary>
        /// The GUID assigned when the project was created, read from 项目信息扩展.
        /// </summary>
        public string 创建工程GUID => DataModel<Model>.Current.项目信息扩展.工程创建GUID;

        /// <summary>
        /// Builds one table-of-contents row. The signature arrives already computed, 文件 is always
        /// empty, and 签名公钥 is copied from the instance's value at the moment of the call.
        /// </summary>
        private TBFile GetTbFile(string 投标文件名, string 投标文件类型, string 文件全名, string 文件目录结构, string 文件签名信息, string 文件类型,string filePath)
        {
            TBFile file = new TBFile();

            file.投标文件名 = 投标文件名;
            file.投标文件类型 = 投标文件类型;
            file.文件 = "";
            // An empty path marks a header row and skips hashing. Any other path is opened and
            // read in full, so that file must exist and be readable.
            file.文件HASH = filePath == "" ?  "" : GetFileHash(filePath);
            file.文件全名 = 文件全名;
            file.文件目录结构 = 文件目录结构;
            file.文件签名信息 = 文件签名信息;
            file.文件类型 = 文件类型;
            file.签名公钥 = 签名公钥;

            return file;
        }

        /// <summary>
        /// Signs the file when it exists and returns an empty string otherwise, so an absent PDF
        /// yields an unsigned row rather than an exception here.
        /// </summary>
        private string SignPDFFile(string path)
        {
            if (File.Exists(path))
                return Security.Sign(path);

            return "";
        }

        /// <summary>
        /// 根据文件的绝对路径获取文件的哈希值
        /// </summary>
        /// <param name="path">文件的绝对路径</param>
        /// <returns></returns>
        private string GetFileHash(string path)
        {
            using (System.Security.Cryptography.SHA1 sha1 = System.Security.Cryptography.SHA1.Create())
            // The FileStream(path, FileMode.Open) constructor requests read-write access. A
            // read-only file, or one another process holds open without write sharing, makes it
            // throw. The stream is closed even when reading fails.
            using (System.IO.FileStream file = new System.IO.FileStream(path, System.IO.FileMode.Open))
            {
                // Hashes the whole stream from its start in one call.
                byte[] retVal = sha1.ComputeHash(file);
                // BitConverter gives "AB-CD-…" in upper case. Removing the dashes leaves 40
                // upper-case hex characters for SHA-1's 20 bytes.
                return BitConverter.ToString(retVal).Replace("-", "");
            }
        }

        /// <summary>
        /// Bid-bond element rows. The first row always reports the payment type, and a bank
        /// guarantee adds nine detail rows after it. A new list is built on every read.
        /// </summary>
        public ObservableCollection<TBExtInfoMX> 要素信息列表
        {
            get
            {
                ObservableCollection<TBExtInfoMX> InfoMx = new ObservableCollection<TBExtInfoMX>();


                // Every branch below overwrites these defaults; the final else sets the same "其他"
                // and "9" pair.
                string Xh = "";
                string Value = "其他";

                // The payment method as stored in 项目信息扩展. Only the exact strings below are
                // recognised, and null falls to the final else.
                string Val = DataModel<Model>.Current.项目信息扩展.保证金缴纳方式;

                // "现金" maps to Value "资金" with Xh "1", and "银行保函" to Xh "2". Guarantee policies,
                // wire transfer and insurance policies keep their own text with codes "3", "4" and
                // "10".
                if (Val == "现金")
                {
                    Value = "资金";
                    Xh = "1";
                }
                else if (Val == "银行保函")
                {
                    Value = "银行保函";
                    Xh = "2";
                }
                else if (Val == "担保保函（保单）")
                {
                    Value = Val;
                    Xh = "3";
                }
                else if (Val == "电汇")
                {
                    Value = Val;
                    Xh = "4";
                }
                else if (Val == "投标保证金信用承诺函")
                {
                    // The credit-commitment letter is shortened to "信用承诺" with code "7".
                    Value = "信用承诺";
                    Xh = "7";
                }
                else if (Val == "免交(信用报告、其他)")
                {
                    // The exemption choice gives the same pair as an unrecognised value.
                    Value = "其他";
                    Xh = "9";
                }
                else if (Val == "保险保函（保单）")
                {
                    Value = Val;
                    Xh = "10";
                }
                else
                {
                    Value = "其他";
                    Xh = "9";
                }

                // This first row's Xh is the payment code chosen above, not a sequence position.
                InfoMx.Add(new TBExtInfoMX()
                {
                    Xh = Xh,
                    Key = "payOrderType",
                    Value = Value,
                    KeyExt = "",
                    KeyType = ""
                });

                // Only the bank guarantee adds detail rows. Insurance and guarantee-company
                // policies produce just the single row.
                if (Value == "银行保函")
                {
                    // Each detail row numbers itself from the current count: with one row already
                    // present the first gets "2", and the nine end at "10".
                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "保单号",
                        Value = DataModel<Model>.Current.要素信息.保单号,
                        KeyExt = "",
                        KeyType = "bdbh"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "保函编号",
                        Value = DataModel<Model>.Current.要素信息.保函号,
                        KeyExt = "",
                        KeyType = "bhbh"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "出函机构",
                        Value = DataModel<Model>.Current.要素信息.出函机构,
                        KeyExt = "",
                        KeyType = "chjg"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "出函机构经办人",
                        Value = DataModel<Model>.Current.要素信息.出函机构经办人,
                        KeyExt = "",
                        KeyType = "chjgjbrname"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "出函机构经办人联系电话",
                        Value = DataModel<Model>.Current.要素信息.出函机构经办人联系电话,
                        KeyExt = "",
                        KeyType = "chjgjbrtel"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "经办人姓名",
                        Value = DataModel<Model>.Current.要素信息.经办人姓名,
                        KeyExt = "",
                        KeyType = "jbrname"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "经办人电话",
                        Value = DataModel<Model>.Current.要素信息.经办人电话,
                        KeyExt = "",
                        KeyType = "jbrtel"
                    });

                    // Amount rows carry "元" in KeyExt as their unit, while other rows leave it
                    // empty. KeyType holds each row's short field code.
                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "保函金额",
                        Value = DataModel<Model>.Current.要素信息.保函金额,
                        KeyExt = "元",
                        KeyType = "bhje"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "保证金金额",
                        Value = DataModel<Model>.Current.要素信息.保证金金额,
                        KeyExt = "元",
                        KeyType = "extbzj"
                    });

                    InfoMx.Add(new TBExtInfoMX()
                    {
                        Xh = (InfoMx.Count + 1).ToString(),
                        Key = "保函有效期",
                        Value = DataModel<Model>.Current.要素信息.保函有效期,
                        KeyExt = "",
                        KeyType = "bhyxq"
                    });
                }

                // Returns one row for every payment type except the bank guarantee, which returns
                // ten.
                return InfoMx;
            }
        }
    }
}

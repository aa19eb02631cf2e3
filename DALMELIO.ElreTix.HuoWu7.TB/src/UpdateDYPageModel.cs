/*
 * Imports a Q&A clarification (答疑) file into the open bid project. UpdateDY lets the user pick the
 * file and then, inside a ProgressBarTasker task, reads its XML envelope, writes the Base64
 * payload to 答疑文件.zip under the work directory, unpacks it and reads PBZB.xml. From that XML it
 * updates project, tender and deposit fields in DataModel<Model>.Current and rebuilds the bid
 * opening table and the technical modules through the UI dispatcher. It then copies PDFs and the
 * bill-of-quantities XML into 招标书/GEFile, sets template visibility, saves the solution and opens
 * the next page. NumberToChinese formats the clarification round used in the copied file's name.
 */
using System;
using System.IO;
using System.Xml;
using DALMELIO.BidderPkg;
using DALMELIO.ComnPkg;
using DALMELIO.Framework;
using DALMELIO.ElreTix.Common;
using DianTiCommon = DALMELIO.ElreTix.Common.ElreTixCommon;
using System.Text.RegularExpressions;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 更新答疑
    /// </summary>
    public class UpdateDYPageModel : NotifyModel
    {
        /// <summary>
        /// Returns true as soon as the background task has been started, and false only when the
        /// dialog is cancelled or the setup throws. Failures inside the task are reported through
        /// LogAndShow and never reach the return value.
        /// </summary>
        public bool UpdateDY(NavFlow aNavFlow)
        {
            try
            {
                Microsoft.Win32.OpenFileDialog aDlg = new Microsoft.Win32.OpenFileDialog();
                aDlg.Filter = string.Format("文件(*{0})|*{1}", ServiceManager.Region.扩展名.答疑文件, ServiceManager.Region.扩展名.答疑文件);

                // ShowDialog returns bool?, so comparing with true treats both false and null as a
                // cancel.
                if (aDlg.ShowDialog() != true) return false;
                string aDlgFileName = aDlg.FileName;
                ProgressBarTasker tPB = new ProgressBarTasker("导入答疑文件", 10) { ConsumingTime = 10 };

                
                // All parsing and copying runs inside this lambda. Its own catch logs failures as
                // "导入失败", while the outer catch covers only the dialog and task setup.
                tPB.StartAsync(() =>
                {
                    try
                    {
                        tPB.WorkName = "解析答疑文件";
                        tPB.Percent = 20;
                        // The envelope's zip and its unpacked folder both live under <work
                        // dir>\答疑.
                        string wd = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "答疑");

                        XmlDocument DYFile = new XmlDocument();
                        DYFile.Load(aDlgFileName);
                        #region 验证文件
                        // If an element is missing, the as-cast yields null and reading InnerText
                        // throws, which the task's catch reports. Present but empty text gets the
                        // explicit "文件信息损坏" message instead.
                        string dyfilestr = (DYFile.SelectSingleNode("DYFile/DYFileContent") as XmlElement).InnerText;//文件内容
                        if (string.IsNullOrEmpty(dyfilestr)) throw new Exception("文件信息损坏：DYFileContent为空！");
                        string dyfiledigitalsignal = (DYFile.SelectSingleNode("DYFile/DYFileDigitalSignal") as XmlElement).InnerText;//数字签名
                        if (string.IsNullOrEmpty(dyfiledigitalsignal)) throw new Exception("文件信息损坏：DYFileDigitalSignal为空！");
                        string dyfilepublickey = (DYFile.SelectSingleNode("DYFile/ZBRPublicKey") as XmlElement).InnerText;//招标方的公钥
                        if (string.IsNullOrEmpty(dyfilepublickey)) throw new Exception("文件信息损坏：ZBRPublicKey为空！");
                        string dyversion = (DYFile.SelectSingleNode("DYFile/SoftVersion") as XmlElement).InnerText;//答疑工具的版本号
                        if (string.IsNullOrEmpty(dyversion)) throw new Exception("文件信息损坏：SoftVersion为空！");
                        // The clarification tool version read from SoftVersion is checked against
                        // a fixed version string by the shared helper. A false result aborts the
                        // import before anything is written.
                        if (!ElreTixCommon.projectCreateVersionMorepointVersion(dyversion, "7.8.2015.4971"))
                        {
                            throw new Exception("当前版本不能支持 7.8.2015.4970 版本以下的答疑文件更新，请使用 7.8.2015.4970 版本的投标工具更新答疑");
                        }
                        #endregion
                        if (!Directory.Exists(wd)) Directory.CreateDirectory(wd);
                        // FileMode.Create in Base64StrToFile overwrites a zip left by an earlier
                        // import.
                        Base64StrToFile(dyfilestr, Path.Combine(wd, "答疑文件.zip"));
                        // Re-reads the same file to check its extension and store DYGuid and the
                        // optional encryption key. Any problem surfaces as an exception wrapped as
                        // "答疑文件失败！".
                        if (!SyncDYEnvelopeToData(aDlgFileName))
                        {
                            throw new FileNotFoundException("同步信封数据失败！");
                        }

                        try
                        {
                            if (!File.Exists(Path.Combine(wd, "答疑文件.zip"))) throw new Exception("答疑文件不存在");
                        }
                        catch (Exception ex)
                        {
                            // One particular HResult is turned into the CA certificate message;
                            // any other exception is rethrown with only its message.
                            if (ex.HResult == -2146232800)
                            {// 文件长度无效
                                throw new Exception("证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                            }
                            throw new Exception(ex.Message);
                        }


                        string 答疑文件解压目录 = Path.Combine(wd, "答疑文件");

                        // The archive is checked before it is unpacked, and PBZB.xml must exist in
                        // the unpacked folder.
                        if (!ZipHelper.CheckZip(Path.Combine(wd, "答疑文件.zip"))) throw new Exception("文件损坏，未能解包");
                        ZipHelper.UnZipFile(Path.Combine(wd, "答疑文件.zip"), 答疑文件解压目录);
                        if (!DALMELIO.Framework.GIssuance.File.IsExists(Path.Combine(答疑文件解压目录, "PBZB.xml"))) throw new Exception("验证不通过[缺失 PBZB.xml]");
                        XmlDocument pbzb = new XmlDocument();
                        pbzb.Load(Path.Combine(答疑文件解压目录, "PBZB.xml"));
                        tPB.Percent = 40;
                        tPB.WorkName = "同步答疑数据";
                        //在这里可能会影响后面的数据同步，比如文件更新时候，后缀一定要使用补白，这里的info里面的数据可能要使用补白的部分
                        XmlNode XiangMuInfo = pbzb.SelectSingleNode("//XiangMuInfo");
                        // These early returns leave the lambda without saving or opening the page.
                        // The user sees only the GMessageHelper message, and the progress is left
                        // where it was.
                        if (XiangMuInfo == null)
                        {
                            GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                            return;
                        }
                        // dyTimes comes from the ZBInfoMx bookmarked 答疑次数 and is later parsed with
                        // int.Parse. If the node is missing, the attribute read throws.
                        XmlNode ZBInfoMx = XiangMuInfo.SelectSingleNode("//BiaoShu//ZBInfo//ZBInfoMx[@BookMarkName=\"答疑次数\"]");
                        string dyTimes = ZBInfoMx.Attributes["MarkValue"].Value;
                        // Project name, section code and section name must all equal the open
                        // project before any field is overwritten. A file for another section is
                        // rejected here.
                        if (DataModel<Model>.Current.项目信息.项目名称 != XiangMuInfo.Attributes["XiangMuMC"].Value || DataModel<Model>.Current.投标信息.标段编号 != XiangMuInfo.Attributes["BiaoDuanBM"].Value || DataModel<Model>.Current.投标信息.标段名称 != XiangMuInfo.Attributes["BiaoDuanMC"].Value)
                        {
                            GMessageHelper.ShowFailInfo("非本项目答疑文件，无法导入");
                            return;
                        }
                        XmlNode DYDataXmlRef = DYFile.SelectSingleNode("//DYFile");
                        if (DYDataXmlRef.SelectSingleNode("//DYGuid") != null)
                        {
                            DataModel<Model>.Current.项目信息扩展.招标文件GUID = DYDataXmlRef.SelectSingleNode("//DYGuid").InnerText;
                        }
                        // Each attribute overwrites its field only when present, so an absent
                        // attribute keeps the local value.
                        if (XiangMuInfo.Attributes["ZhaoBiaoDL"] != null)
                        {
                            DataModel<Model>.Current.项目信息.招标代理名称 = XiangMuInfo.Attributes["ZhaoBiaoDL"].Value;
                        }
                        if (XiangMuInfo.Attributes["JianSheDW"] != null)
                        {
                            DataModel<Model>.Current.项目信息.招标人名称 = XiangMuInfo.Attributes["JianSheDW"].Value;
                        }
                        if (XiangMuInfo.Attributes["XiangMuMC"] != null)
                        {
                            DataModel<Model>.Current.项目信息.项目名称 = XiangMuInfo.Attributes["XiangMuMC"].Value;
                        }
                        if (XiangMuInfo.Attributes["XiangMuBH"] != null)
                        {
                            DataModel<Model>.Current.项目信息.项目编号 = XiangMuInfo.Attributes["XiangMuBH"].Value;
                        }
                        if (XiangMuInfo.Attributes["BiaoDuanBM"] != null)
                        {
                            DataModel<Model>.Current.投标信息.标段编号 = XiangMuInfo.Attributes["BiaoDuanBM"].Value;
                        }
                        if (XiangMuInfo.Attributes["BiaoDuanMC"] != null)
                        {
                            DataModel<Model>.Current.投标信息.标段名称 = XiangMuInfo.Attributes["BiaoDuanMC"].Value;
                        }
                        if (XiangMuInfo.Attributes["JianSheDW"] != null)
                        {
                            DataModel<Model>.Current.项目信息.招标人名称 = XiangMuInfo.Attributes["JianSheDW"].Value;
                        }
                        // An XPath that starts with // searches the whole document, not only below
                        // XiangMuInfo.
                        XmlNodeList ZBInfoMxList = XiangMuInfo.SelectNodes("//BiaoShu//ZBInfo//ZBInfoMx");
                        if (ZBInfoMxList == null)
                        {
                            GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                            return;
                        }
                        tPB.Percent = 50;
                        // Defaults are reset before the loop. A file without the 是否需要投标保证金
                        // bookmark leaves the deposit required with an empty payment method, and
                        // only MarkValue "否" switches it to 免交/false.
                        DataModel<Model>.Current.项目信息扩展.保证金缴纳方式 = "";
                        DataModel<Model>.Current.项目信息扩展.是否需要投标保证金 = true;
                        foreach (XmlElement one in ZBInfoMxList)
                        {
                            var BookMarkName = one.GetAttribute("BookMarkName");
                            switch (BookMarkName)
                            {
                                // Any value other than "否" or "不接受" becomes "接受", including an
                                // empty one.
                                case "是否接受联合体投标": DataModel<Model>.Current.项目信息.是否接受联合体投标 = one.GetAttribute("MarkValue") == "否" || one.GetAttribute("MarkValue") == "不接受" ? "不接受" : "接受"; break;
                                case "是否暗标": break;
                                case "投标有效期": break;
                                case "质量标准": break;
                                case "计划工期": break;
                                case "最高投标限价": break;
                                case "开标时间完整": break;
                            }
                            if (BookMarkName == "有无清单")
                            {
                                // Only MarkValue "1" means there is a bill of quantities; this
                                // flag later chooses the bid opening layout and whether the
                                // quantity files are copied.
                                DataModel<Model>.Current.项目信息.是否有清单 = (one.GetAttribute("MarkValue")) == "1" ? true : false;
                            }
                            if (BookMarkName == "报价方式")
                            {
                                // The presence of this bookmark resets the multi-quote list to a
                                // single 投标总报价 entry, whatever its MarkValue. CPM_开标一览表 matches
                                // that 报价名称 against row 类型.
                                DataModel<Model>.Current.投标多报价列表 = new System.Collections.ObjectModel.ObservableCollection<G7投标报价项> { new G7投标报价项 { 序号 = "1", 列内容 = "", 报价名称 = "投标总报价" } };
                            }
                            if (BookMarkName == "是否需要投标保证金")
                            {
                                if (one.GetAttribute("MarkValue") == "否")
                                {
                                    DataModel<Model>.Current.项目信息扩展.保证金缴纳方式 = "免交";
                                    DataModel<Model>.Current.项目信息扩展.是否需要投标保证金 = false;
                                }
                            }
                        }

                        tPB.Percent = 45;
                        XmlNodeList KBInfoMxList = XiangMuInfo.SelectNodes("//JingJiBiao//KBInfo//KBInfoMX");
                        if (KBInfoMxList == null)
                        {
                            GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                            return;
                        }
                        // Dispatcher.Invoke runs the table rebuild on the application's UI thread
                        // and waits for it to finish before parsing continues.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() => 开标一览表数据同步(KBInfoMxList)));
                        XmlNode PBBFSet = XiangMuInfo.SelectSingleNode("//BiaoShu//PFMethod//PBBFSet");
                        if (PBBFSet == null)
                        {
                            GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                            return;
                        }
                        if (PBBFSet.Attributes["TechAB"] != null)
                        {
                            DataModel<Model>.Current.投标信息.技术标是否暗标 = PBBFSet.Attributes["TechAB"].Value == "1" ? true : false;
                        }
                        if (PBBFSet.Attributes["IsAllowZGYS"] != null)
                        {
                            // IsAllowZGYS "1" maps to 资格后审; any other present value maps to 资格预审.
                            DataModel<Model>.Current.项目信息.资审方式 = PBBFSet.Attributes["IsAllowZGYS"].Value == "1" ? "资格后审" : "资格预审";
                        }

                        tPB.Percent = 55;
                        //技术标模板中
                        XmlNodeList pbFileList = XiangMuInfo.SelectNodes("//BiaoShu//PFMethod//CBPS");
                        if (pbFileList == null)
                        {
                            GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                            return;
                        }
                        // The technical module list is also changed on the UI thread,
                        // synchronously.
                        System.Windows.Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            XmlNodeList PS = XiangMuInfo.SelectNodes("//BiaoShu//PFMethod//TechPS/TechCS");
                            if (PS != null)
                            {
                                // An empty TechCS list clears all technical modules. A non-empty
                                // list adds or updates nodes but never removes ones that are not
                                // listed.
                                if (PS.Count == 0) DataModel<Model>.Current.技术文件.Clear();
                                foreach (XmlElement techCS in PS)
                                {
                                    //我这里 PS 是按照硬编码 XML 加的 序列，如果招标文件技术标文档新增，需要修改的。
                                    //招标文件技术标专家评审模块集合 不是技术标文件模块集合
                                    //技术标文件模块集合，是按照 此集合加上技术标专家评分的部分
                                    //意味着 如果PS 不写入，那么 DataModel<Model>.Current.技术文件 集合则不生成，自然不生成相应的模块
                                    string psvalue = techCS.GetAttribute("Psys");
                                    // Strips line breaks and characters that are illegal in file
                                    // names, so a Psys of "施工方案/组织:" becomes the bookmark
                                    // "施工方案组织". "*" and "?" are removed only when surrounded by
                                    // spaces.
                                    psvalue = psvalue.Replace("\r", "").Replace("\n", "").Replace(";", "").Replace("/", "").Replace("\\", "").Replace(":", "").Replace(" * ", "").Replace(" ? ", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "");
                                    if (psvalue != "")
                                    {
                                        TemplateNode temp = new TemplateNode();
                                        temp.BookMark = psvalue;
                                        temp.MarkNode = false;
                                        temp.File = "技术标空白文件.pdf";
                                        temp.MustImportUserFile = true;
                                        temp.CanImporteFile = true;
                                        temp.UserFileExt = "*.doc;*.docx;*.pdf";
                                        temp.Move = false;
                                        temp.Delete = false;
                                        temp.IsVisible = true;
                                        temp.IsSelected = false;
                                        // BookMark is the identity key. For an existing node only
                                        // File is reset, and its other flags keep their current
                                        // values.
                                        if (!DataModel<Model>.Current.技术文件.Any(p => p.BookMark == temp.BookMark))
                                        {
                                            DataModel<Model>.Current.技术文件.Add(temp);
                                        }
                                        else
                                        {
                                            DataModel<Model>.Current.技术文件.FirstOrDefault(p => p.BookMark == temp.BookMark).File = temp.File;
                                        }
                                    }
                                }
                            }
                        }));
                        //若本地dyTimes的次数大于当前的次数，则不进行替换，只更新数据模块
                        if (!string.IsNullOrEmpty(DataModel<Model>.Current.项目信息扩展.答疑次数) && int.Parse(DataModel<Model>.Current.项目信息扩展.答疑次数) > int.Parse(dyTimes))
                        {
                            // Reached when the stored round is higher than the file's, for example
                            // stored 3 and file 2. The fields set above are kept, but the file
                            // copies and the round update are skipped. An equal round, such as 2
                            // and 2, falls through and re-imports the files.
                            System.Threading.Tasks.Task.Run(() => ServiceManager.SlnService.SaveSln());
                            ServiceManager.WorkBenchService.OpenPage(aNavFlow);
                            return;
                        }
                        else
                            DataModel<Model>.Current.项目信息扩展.答疑次数 = dyTimes;
                        tPB.WorkName = "同步招标文件";
                        tPB.Percent = 60;
                        var sourceWBWZPath = Path.Combine(答疑文件解压目录, "答疑澄清文件正文.pdf");
                        var targetWBWZPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标书", "GEFile", "招标文件正文.pdf");
                        // The clarification body replaces the local 招标文件正文.pdf under the fixed
                        // GEFile path.
                        GFileHelper.FileCopy(sourceWBWZPath, targetWBWZPath);

                        // Uses the 是否有清单 value just set from 有无清单 in this same import.
                        if (DataModel<Model>.Current.项目信息.是否有清单)
                        {
                            tPB.WorkName = "同步工程量清单";
                            tPB.Percent = 65;
                            var sourceQDPath = Path.Combine(答疑文件解压目录, "工程量清单.pdf");
                            var targetQDPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标书", "GEFile", "工程量清单.pdf");
                            GFileHelper.FileCopy(sourceQDPath, targetQDPath);

                            var sourceQDxmlPath = Path.Combine(答疑文件解压目录, "标准建设项目.xml");
                            var targetQDxmlPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标书", "GEFile", "标准建设项目.xml");
                            GFileHelper.FileCopy(sourceQDxmlPath, targetQDxmlPath);
                            if (!File.Exists(targetQDxmlPath))
                            {
                                throw new FileNotFoundException("招标文件清单缺失！");
                            }
                            // The copied tender XML is converted into the bill-of-quantities
                            // store; a false result aborts with an exception.
                            if (!BQCheckHelper.ConvertTenderXmlToDB(targetQDxmlPath))
                            {
                                throw new FileNotFoundException("招标文件清单结构不正确或异常！");
                            }
                        }


                        foreach (var item in DataModel<Model>.Current.投标清单)
                        {
                            // Resets the imported state of the bidder's quantity list and deletes
                            // its previous 13jt and PDF outputs. The PDF is passed to
                            // DocumentHelper.ClosePDF before deletion.
                            if (item.名称 == "工程量清单" && item.类型 == "投标清单") item.IsImported = false;
                        }
                        var dqPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "投标清单", "工程量清单.13jt");
                        if (File.Exists(dqPath)) File.Delete(dqPath);
                        dqPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "投标清单", "工程量清单.pdf");
                        if (File.Exists(dqPath))
                        {
                            DocumentHelper.ClosePDF(dqPath);
                            File.Delete(dqPath);
                        }

                        var sourceWZPath = Path.Combine(答疑文件解压目录, "答疑澄清说明文件.pdf");
                        // The round goes into the target name in Chinese numerals: dyTimes "3"
                        // gives 答疑文件（第三次）.pdf and "12" gives 答疑文件（第十二次）.pdf. A non-numeric dyTimes
                        // makes int.Parse throw.
                        var targetWZPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标书", "GEFile", "答疑文件" + $"（第{NumberToChinese(int.Parse(dyTimes))}次）" + ".pdf");
                        GFileHelper.FileCopy(sourceWZPath, targetWZPath);
                        tPB.WorkName = "同步招标文件格式";
                        tPB.Percent = 80;
                        XmlNodeList TBFileMxList = XiangMuInfo.SelectNodes("//BiaoShu//TBFileTender//TBFileMx");
                        if (TBFileMxList == null)
                        {
                            GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                            return;
                        }
                        // Qualification and business nodes are hidden and technical nodes shown
                        // first. Each TBFileMx FileName then makes the matching node visible in
                        // all three collections.
                        DianTiCommon.SetTemplateNodesVisible(DataModel<Model>.Current.资格审查文件, false);
                        DianTiCommon.SetTemplateNodesVisible(DataModel<Model>.Current.商务文件, false);
                        DianTiCommon.SetTemplateNodesVisible(DataModel<Model>.Current.技术文件, true);
                        foreach (XmlElement TBFileMxOne in TBFileMxList)
                        {
                            var FileName = TBFileMxOne.GetAttribute("FileName");
                            //xml->档标准  
                            DianTiCommon.SetTemplateNodeVisible(DataModel<Model>.Current.资格审查文件, FileName, true);
                            DianTiCommon.SetTemplateNodeVisible(DataModel<Model>.Current.技术文件, FileName, true);
                            DianTiCommon.SetTemplateNodeVisible(DataModel<Model>.Current.商务文件, FileName, true);
                        }
                        tPB.Percent = 100;
                        // The save is started on the thread pool and not awaited, so the page
                        // opens while saving may still be running.
                        System.Threading.Tasks.Task.Run(() => ServiceManager.SlnService.SaveSln());
                        ServiceManager.WorkBenchService.OpenPage(aNavFlow);
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("导入失败", ex);
                    }
                });
                return true;
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex);
            }
            return false;
        }
        /// <summary>
        /// 同步最新得答疑文件进本地
        /// </summary>
        /// <param name="dyfile">答疑文件</param>
        private bool SyncDYEnvelopeToData(string dyfile)
        {
            XmlDocument doc = new XmlDocument(); ;
            try
            {
                // Load runs before the extension check, so a file that is not XML fails on parsing
                // first. The extension is then compared case-insensitively with the region's
                // clarification extension.
                doc.Load(dyfile);

                if (Path.GetExtension(dyfile).ToLower() != ServiceManager.Region.扩展名.答疑文件.ToLower())
                {
                    throw new Exception("答疑文件格式不正确");
                }

                XmlNode DYDataXmlRef = doc.SelectSingleNode("//DYFile");
                // DYGuid is mandatory and a missing one throws; ZBREncryptPublicKey is optional.
                // Every failure is rethrown wrapped with the original as inner exception.
                if (DYDataXmlRef.SelectSingleNode("//DYGuid") != null)
                {
                    DataModel<Model>.Current.项目信息扩展.招标文件GUID = DYDataXmlRef.SelectSingleNode("//DYGuid").InnerText;
                }
                else
                {
                    throw new Exception("答疑文件内容不正确");
                }
                if (DYDataXmlRef.SelectSingleNode("//ZBREncryptPublicKey") != null)
                {
                    DataModel<Model>.Current.项目信息扩展.招标人加密公钥 = DYDataXmlRef.SelectSingleNode("//ZBREncryptPublicKey").InnerText;
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("答疑文件失败！", e);
            }
            finally
            {
                doc.Clone();
            }
        }
        /// <summary>
        /// Joins a relative name onto the current solution's work directory.
        /// </summary>
        private static string WorkDir(string value)
        {
            return Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, value);
        }
        /// <summary>
        /// 阿拉伯数字转中文数字
        /// </summary>
        /// <param name="number"></param>
        /// <returns></returns>
        public static string NumberToChinese(int number)
        {
            // str holds the unit of each digit position: index 0 is units, 1 十, 2 百, 3 千, 4 万, 8
            // 亿. arr maps a digit to its numeral. Input is expected to be non-negative.
            string[] str = new string[] { "", "十", "百", "千", "万", "十", "百", "千", "亿", "十", "百", "千" };
            string[] arr = new string[] { "零", "一", "二", "三", "四", "五", "六", "七", "八", "九" };
            if (number == 0)
                return arr[0];
            string s = "";
            // Walks positions from the highest to units. For 105: i=2 gives "一百", i=1 gives n=10
            // and digit 0 so "零十", and i=0 gives "五", building "一百零十五".
            for (int i = number.ToString().Length - 1; i >= 0; i--)
            {
                int n = (int)(number / System.Math.Pow(10, i));
                s += arr[n % 10] + str[i];
            }
            // Drops the unit after a zero digit, turning "一百零十五" into "一百零五".
            s = s.Replace("零十", "零").Replace("零百", "零").Replace("零千", "零").Replace("亿万", "亿");
            s = Regex.Replace(s, @"零([万, 亿])", @"$1");//改正“二百零万”为"二百万"(去掉多余的“零”)
            // Collapses a run such as "一千零零五" into "一千零五".
            s = Regex.Replace(s, @"零+", @"零");//将多个连续的"零"替换为一个"零"
            // Ten to nineteen read without the leading one: 12 builds "一十二" and becomes "十二".
            if (s.StartsWith("一十"))
            {
                s = s.Substring(1);
            }
            // Removes trailing zeros: 10 builds "一十零", which becomes "十零" and then "十".
            while (true)
            {
                if (s.EndsWith("零"))
                {
                    s = s.Substring(0, s.Length - 1);
                    if (s.EndsWith("零"))
                    {
                        continue;
                    }
                }
                break;
            }
            return s;
        }

        /// <summary>
        /// Rebuilds the bid opening rows from KBInfoMX on the UI thread. Without a bill of
        /// quantities, the rows come from the file. With one, a fixed four-row layout replaces the
        /// collection instance.
        /// </summary>
        private void 开标一览表数据同步(XmlNodeList KBInfoMxList)
        {
            DataModel<Model>.Current.开标一览表.Clear();
            if (!DataModel<Model>.Current.项目信息.是否有清单)
            {
                foreach (XmlElement one in KBInfoMxList)
                {
                    var temp = new BidOpening();//一定要用局部变量赋值再加入目标集合中
                    if (one.GetAttribute("MC") == "质量标准")
                    {
                        // The 质量标准 row starts with empty content and is editable.
                        temp.列内容 = ""; temp.RowEdit = true;
                    }
                    temp.序号 = one.GetAttribute("ID");
                    temp.列名称 = one.GetAttribute("MC");
                    // Type from the file becomes the row's 类型, which CPM_开标一览表 matches when it
                    // fills the responsible person, bidder name and quote cells.
                    temp.类型 = one.GetAttribute("Type");
                    DataModel<Model>.Current.开标一览表.Add(temp);
                }
                // Rows named 项目负责人, 质量标准 and 投标总价（元） are expected among the KBInfoMX entries. A
                // missing one makes FirstOrDefault return null, and the assignment throws.
                DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "项目负责人").RowEdit = true;
                DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "质量标准").RowEdit = true;
                DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "投标总价（元）").RowEdit = true;
            }
            else
            {
                ObservableCollection<BidOpening> _tempCollection = new ObservableCollection<BidOpening>();
                _tempCollection.Add(new BidOpening { 列名称 = "投标总价（元）", 序号 = "1", 列内容 = "", RowDelete = false, RowEdit = true });
                _tempCollection.Add(new BidOpening { 列名称 = "质量标准", 序号 = "2", 列内容 = "", RowDelete = false, RowEdit = true });
                _tempCollection.Add(new BidOpening { 列名称 = "工期（日历天）", 序号 = "3", 列内容 = "", RowDelete = false, RowEdit = true });
                _tempCollection.Add(new BidOpening { 列名称 = "项目负责人", 序号 = "4", 列内容 = "", RowDelete = false, RowEdit = false });
                // The old instance is emptied before DataModel gets the new collection, so
                // anything still bound to the old one sees it cleared.
                DataModel<Model>.Current.开标一览表.Clear();
                DataModel<Model>.Current.开标一览表 = _tempCollection;
                // Total price is built editable and then set read-only here, leaving only quality
                // standard and duration editable in this layout.
                DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "投标总价（元）").RowEdit = false;
            }
        }

        /// <summary>
        /// Base64Str 转成文件
        /// </summary>
        /// <param name="base64Str">要转换的base64字符串</param>
        /// <param name="outPath">导出文件地址</param>
        private void Base64StrToFile(string base64Str, string outPath)
        {
            // Convert.FromBase64String throws FormatException on malformed input before the output
            // file is created.
            var buffer = Convert.FromBase64String(base64Str);
            using (FileStream fs = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                fs.Write(buffer, 0, buffer.Length);
                fs.Flush();
            }
        }
        private bool AcceptZBFile(string zbfile)
        {
            try
            {
                // Accepts the archive only when its zip comment carries this region's 专业标识 and the
                // clarification 文件标识. Any read error is logged and counts as a rejection.
                ZipComment zipComment = DALMELIO.Framework.GIssuance.Zip.ReadComment(zbfile);
                if (zipComment.专业标识 != ServiceManager.Region.专业标识) return false;
                if (zipComment.文件标识 != BidSort.答疑文件.Name()) return false;
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("匹配招标文件", ex);
                return false;
            }
            return true;
        }

        private void MergeNode(string dyXmlPath, string bsXmlPath, string dyTimes)
        {
            XmlDocument dyxml = new XmlDocument();
            dyxml.Load(dyXmlPath);

            XmlDocument bsXml = new XmlDocument();
            bsXml.Load(bsXmlPath);

            // For each clarification entry, a renamed copy is added to the base list when no entry
            // for this round exists yet. It is inserted before the first higher-numbered round so
            // rounds stay in ascending order.
            XmlNodeList dyxmlFileNodes = dyxml.SelectSingleNode("文件列表").SelectNodes("文件信息");
            foreach (XmlNode dyxmlFileNode in dyxmlFileNodes)
            {

                if (!IsContainDyFile(dyTimes, bsXml.SelectSingleNode("文件列表").SelectNodes("文件信息[@文件类型='答疑文件']")))
                {//空
                    XmlElement dyFileElement = (XmlElement)dyxmlFileNode;
                    if (dyFileElement.GetAttribute("文件类型").Equals("答疑文件"))
                    {
                        XmlElement fileElement = bsXml.CreateElement("文件信息");

                        fileElement.SetAttribute("序号", dyFileElement.GetAttribute("序号"));
                        fileElement.SetAttribute("标段标识", dyFileElement.GetAttribute("标段标识"));
                        // "答疑文件.pdf" with dyTimes "2" becomes "答疑文件2.pdf", the same name
                        // IsContainDyFile and FileNode look for.
                        fileElement.SetAttribute("文件名称", Path.GetFileNameWithoutExtension(dyFileElement.GetAttribute("文件名称")) + dyTimes + ".pdf");
                        fileElement.SetAttribute("导航标题", "第" + dyTimes + "次答疑文件");
                        fileElement.SetAttribute("操作类型", dyFileElement.GetAttribute("操作类型"));
                        fileElement.SetAttribute("保存目录", dyFileElement.GetAttribute("保存目录"));
                        fileElement.SetAttribute("文件目录", dyFileElement.GetAttribute("文件目录"));
                        fileElement.SetAttribute("文件类型", dyFileElement.GetAttribute("文件类型"));
                        XmlNode node = FileNode(dyTimes, bsXml.SelectSingleNode("文件列表").SelectNodes("文件信息[@文件类型='答疑文件']"));
                        if (node == null)
                            bsXml.SelectSingleNode("文件列表").AppendChild(fileElement);
                        else
                            bsXml.SelectSingleNode("文件列表").InsertBefore(fileElement, node);
                    }

                }
            }
            // The merged base document is written to dyXmlPath, not back to bsXmlPath.
            bsXml.Save(dyXmlPath);


        }

        private XmlNode FileNode(string dyTimes, XmlNodeList nodes)
        {
            XmlNode node = null;
            foreach (var item in nodes)
            {
                XmlElement element = (XmlElement)item;
                // "答疑文件3.pdf" gives the name "答疑文件3" and the round 3. A name whose remainder is
                // not a number makes int.Parse throw.
                if (int.Parse(dyTimes) < int.Parse(Path.GetFileNameWithoutExtension(element.GetAttribute("文件名称")).TrimStart("答疑文件")))
                {
                    node = element;
                    break;
                }
            }

            return node;
        }

        /// <summary>
        /// True when any entry is named "答疑文件" + dyTimes + ".pdf". The loop keeps scanning after a
        /// match, but the result is the same.
        /// </summary>
        private bool IsContainDyFile(string dyTimes, XmlNodeList nodes)
        {
            bool isContainInfo = false;
            foreach (var item in nodes)
            {
                XmlElement element = (XmlElement)item;
                if (("答疑文件" + dyTimes + ".pdf").Equals(element.GetAttribute("文件名称")))
                {
                    isContainInfo = true;
                }
            }

            return isContainInfo;
        }

        private bool IsContainCurrentBidInfo(ObservableCollection<BidInfo> BidInfoList)
        {
            bool isContainInfo = false;
            // A null or empty list yields false. Otherwise it is true when any entry matches both
            // the current 标段名称 and 标段编号.
            if (BidInfoList != null && BidInfoList.Count > 0)
            {
                foreach (var item in BidInfoList)
                {
                    if (item.标段名称 == DataModel<Model>.Current.投标信息.标段名称
                        && item.标段编号 == DataModel<Model>.Current.投标信息.标段编号)
                    {
                        isContainInfo = true;
                    }
                }
            }

            return isContainInfo;
        }
    }
}

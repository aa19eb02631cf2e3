/*
 * Opens packaged tender, clarification, bid and control-price files and presents the PDFs inside
 * them as a navigation list. The format is chosen by file extension. AcceptAndOpen calls OpenFile,
 * which unpacks (and for encrypted bids, decrypts) the file into a fresh temporary folder and
 * reads its XML manifest into NavMenu entries. Those entries are wrapped in a
 * NavTreeMainPageModel, and an export tool is registered that later copies each entry's file, plus
 * a bill-of-quantities XML for certain headers, into a folder the user picks. TempFolder is set by
 * OpenFile and read by the export command, the debug tool and LoadBQItemFiles, so OpenFile has to
 * run before any of them.
 */
using System;
using System.IO;
using System.Xml;
using System.Windows.Forms;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using DALMELIO.Framework;
using System.Reflection;
using System.Text;
namespace DALMELIO.ElreTix.FangJianShiZheng.Viewer
{
    /// <summary>
    /// Security service contract, obtained through
    /// GIssuance.SecurityService&lt;ISecurityAutoXml&gt;(). In this file only TBDecryptFile and
    /// ZBDecryptFile are called, in that order, while decrypting a bid file.
    /// </summary>
    public interface ISecurityAutoXml : IRegionService
    {
        string EncryptFile(string ZipBidFile, string zbEncryptPublicKey,
            out string EncBase64Str, out string EHash, out string randHash);
        void DecryptFile(string Base64Str, string ZipBidFile,
            string zbEncryptPublicKey, string envelope);
        /// <summary>
        /// Takes the DigitalEnvelope text of a bid file. Its result is passed to ZBDecryptFile, and
        /// a null or empty result is treated as a failed first decryption.
        /// </summary>
        string TBDecryptFile(string envelope);
        /// <summary>
        /// Takes the Base64 Cryptograph, the target zip path and the envelope returned by
        /// TBDecryptFile. The caller judges success only by whether the zip file exists afterwards.
        /// </summary>
        void ZBDecryptFile(string Base64Str, string ZipBidFile, string ZBDecryptenvelope);
        string GetCheckNo(string company, string code);
        string GetEhashByFile(string file);
        string GetEhashByString(string str);
    }

    /// <summary>
    /// Viewer module whose state lives in PageModel and TempFolder. Both are overwritten on every
    /// AcceptAndOpen, so the tools it registers act on the most recently opened file.
    /// </summary>
    public class GViewerRegionModule : GEBViewerBase
    {
        /// <summary>
        /// Assigned in AcceptAndOpen. The export command and its Enabled predicate both test it for
        /// null before use.
        /// </summary>
        private NavTreeMainPageModel PageModel { get; set; }

        /// <summary>
        /// Set at the start of every OpenFile call to AppRoot\datas\views\&lt;current ticks&gt;, so
        /// each open unpacks into its own folder. Nothing in this class deletes it afterwards.
        /// </summary>
        private string TempFolder { get; set; }

        public override string Version
        {
            get
            {
                // Reports the version of the assembly that contains this module.
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        /// <summary>
        /// Accepts every path. Type checking happens later in OpenFile, which throws for extensions
        /// it does not handle.
        /// </summary>
        public override bool AcceptFile(string file)
        {
            try
            {
                return true;
            }
            catch (Exception ex)
            {
                ServiceManager.LogError("匹配文件", ex);
                return false;
            }
        }

        public override void CreateModel()
        {

        }

        public override void InitWorkBench()
        {
        }


        private NavTreeMainPageModel pageMode { get; set; }


        /// <summary>
        /// Builds the page model, then registers an export tool and, in debug mode, a tool that
        /// opens the temp folder. If OpenFile throws, neither tool is added.
        /// </summary>
        public override WpfPageModel AcceptAndOpen(string filepath)
        {

            // OpenFile has to run first because it assigns TempFolder and produces the menus that
            // the export loop walks.
            PageModel = new NavTreeMainPageModel(OpenFile(filepath));
            // Added to ToolPads on each call, so opening several files adds several export tools.
            // Each tool captures its own filepath.
            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("导出")
            {
                IcoImage = "导出.png",
                Command = new ToolCommand((sender) =>
                {
                    if (PageModel != null)
                    {
                        var fbd = new FolderBrowserDialog();
                        if (fbd.ShowDialog() == DialogResult.OK)
                        {
                            // Strips the extension text from the file name, then appends a suffix
                            // by type. For example, "D:\b\Demo.JSTF" gives "Demo", and the bid
                            // branch below makes it "Demo投标文件".
                            var reportname = new FileInfo(filepath).Name.Replace(new FileInfo(filepath).Extension, "");
                            // Extensions are compared upper-cased, so ".jsbf" and ".JSBF" take the
                            // same branch.
                            if (new FileInfo(filepath).Extension.ToUpper() == ".JSBF")
                            {
                                reportname = reportname + "控制价文件";
                            }
                            else if (new FileInfo(filepath).Extension.ToUpper() == ".JSZF" ||
                                 new FileInfo(filepath).Extension.ToUpper() == ".JSCF")
                            {
                                reportname = reportname + "招标文件";
                            }
                            else if (new FileInfo(filepath).Extension.ToUpper() == ".NJSTF" ||
                              new FileInfo(filepath).Extension.ToUpper() == ".JSTF")
                            {
                                reportname = reportname + "投标文件";
                            }
                            else
                            {
                                // Any other extension stops the export here, before any folder is
                                // created or deleted.
                                throw new Exception("请确认文件是否正确！");
                            }
                            var newpath = Path.Combine(fbd.SelectedPath, reportname);
                            if (Directory.Exists(newpath))
                            {
                                // Cancel leaves the existing folder untouched and ends the export.
                                // OK removes it recursively with everything inside before
                                // re-creating it.
                                if (MessageBox.Show("该路径有相同名称文件夹,确定覆盖吗？", "提示", MessageBoxButtons.OKCancel) == DialogResult.Cancel) return;
                                Directory.Delete(newpath, true);
                            }
                            // After the delete above the folder is always absent, so the export
                            // always writes into a freshly created directory.
                            if (!Directory.Exists(newpath))
                            {
                                Directory.CreateDirectory(newpath);
                            }

                            // Each menu's PageModel is cast to SignaturePageModel, which is the
                            // only page model type OpenFile creates.
                            foreach (var p in this.PageModel.NavTree)
                            {
                                var newfilename = string.Format("{0}_{1}", Path.GetFileNameWithoutExtension(filepath), p.Header);
                                var file = (p.PageModel as SignaturePageModel).File;
                                // Every entry is copied as "<Header>.pdf" in the export folder,
                                // whatever the source file's name.
                                GFileHelper.FileCopy(file, Path.Combine(newpath, p.Header + ".pdf"));
                                // The bill-of-quantities header also gets a data file: bid formats
                                // copy Echo.xml as a .13jt file, and other formats copy 标准建设项目.xml
                                // from the PDF's own folder as a .13jz file.
                                if (p.Header == "工程量清单")
                                {
                                    if (new FileInfo(filepath).Extension.ToUpper() == ".NJSTF" ||
                                  new FileInfo(filepath).Extension.ToUpper() == ".JSTF")
                                    {
                                        newfilename = Path.Combine(newpath, "工程量清单.13jt");

                                        var di = new FileInfo(file).Directory;
                                        // Echo.xml is looked up in a JingJibiao folder beside the
                                        // PDF's folder. For example, TempFolder\BiaoShu\a.pdf
                                        // resolves to TempFolder\JingJibiao\Echo.xml, because bid
                                        // files are unpacked straight into TempFolder.
                                        var ndi = new DirectoryInfo(di.FullName).Parent.FullName + @"\JingJibiao";
                                        GFileHelper.FileCopy(Path.Combine(ndi, "Echo.xml"), newfilename);
                                    }
                                    else
                                    {
                                        newfilename = Path.Combine(newpath, "工程量清单.13jz");

                                        var di = new FileInfo(file).Directory;
                                        GFileHelper.FileCopy(Path.Combine(di.FullName, "标准建设项目.xml"), newfilename);
                                    }


                                }
                                else if (p.Header == "控制价文件")
                                {
                                    newfilename = Path.Combine(newpath, "控制价清单.13jk");
                                    var di = new FileInfo(file).Directory;
                                    // Moves up one level. For example, <zip>\BiaoShu\x.pdf leads
                                    // to <zip>\JingJibiao\Echo.xml.
                                    di = di.Parent;
                                    GFileHelper.FileCopy(Path.Combine(di.FullName, "JingJibiao", "Echo.xml"), newfilename);
                                }
                            }

                            GMessageHelper.ShowSuccessInfo("导出成功！");
                            // Opens the finished export folder in the shell so the user sees the
                            // result.
                            System.Diagnostics.Process.Start(newpath);
                        }
                    }
                }),
                Enabled = () => PageModel != null && PageModel.SelectMenu != null,
            });

            // The debug tool reads TempFolder at click time, so it opens the folder of the latest
            // file opened.
            if (ServiceManager.IsDebug)
            {
                ServiceManager.WorkBenchService.DebugTools.Add(new NavTool("临时目录")
                {
                    Command = new ToolCommand((sender) =>
                    {
                        System.Diagnostics.Process.Start(TempFolder);
                    })
                });
            }
            return PageModel;
        }

        /// <summary>
        /// Returns one NavMenu per listed PDF that exists on disk. Listed files that are missing
        /// are skipped without error. Only AggregateException is reshaped by the catch below; every
        /// other exception reaches the caller unchanged.
        /// </summary>
        public ObservableCollection<NavMenu> OpenFile(string path)
        {
            try
            {
                var list = new ObservableCollection<NavMenu>();
                // Tick counts give a distinct folder name for each call. For example, two opens a
                // moment apart get two different subfolders.
                TempFolder = Path.Combine(ServiceManager.AppRoot, "datas", "views", DateTime.Now.Ticks.ToString());

                // Both sides are lower-cased, so the match against the region's configured
                // extensions ignores case.
                var ext = Path.GetExtension(path).ToLower();
                if (ext == ServiceManager.Region.扩展名.招标文件.ToLower())
                {
                    var doc = new XmlDocument();
                    doc.Load(path);
                    // The null-conditional yields null when the node is missing or is not an
                    // element, and the IsNullOrEmpty checks below turn that into a descriptive
                    // exception.
                    var content = (doc.SelectSingleNode("ZBFile/ZBFileContent") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(content)) throw new Exception("文件信息损坏：ZBFileContent为空！");
                    // The signature and public key are only checked for presence here; neither
                    // value is passed on in this branch.
                    var sign = (doc.SelectSingleNode("ZBFile/ZBFileDigitalSignal") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(sign)) throw new Exception("文件信息损坏：ZBFileDigitalSignal为空！");
                    var zbEncryptPublicKey = (doc.SelectSingleNode("ZBFile/ZBRPublicKey") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(zbEncryptPublicKey)) throw new Exception("文件信息损坏：ZBRPublicKey为空！");

                    if (!Directory.Exists(TempFolder))
                        Directory.CreateDirectory(TempFolder);
                    // Decodes the Base64 payload into a zip inside TempFolder. Invalid Base64
                    // throws before any extraction happens.
                    Base64StrToFile(content, Path.Combine(TempFolder, "招标文件.zip"));

                    var zip = Path.Combine(TempFolder, "招标文件");

                    // The archive is validated before UnZipFile, so a damaged payload fails with
                    // this message instead of producing a partial extraction.
                    if (!ZipHelper.CheckZip(Path.Combine(TempFolder, "招标文件.zip"))) throw new Exception("文件损坏，未能解包");

                    ZipHelper.UnZipFile(Path.Combine(TempFolder, "招标文件.zip"), zip);
                    if (!GIssuance.File.IsExists(Path.Combine(zip, "PBZB.xml")))
                        throw new Exception("验证不通过[缺失 PBZB.xml]");


                    var xmlPbzb = new XmlDocument();
                    xmlPbzb.Load(Path.Combine(zip, "PBZB.xml"));
                    // Each ZBFile entry must carry the FileName, TenderName, TenderLx and FileLx
                    // attributes. Only entries with FileLx "1" whose TenderName file exists become
                    // menus titled with FileName.
                    var xmlNodeList = xmlPbzb.SelectNodes("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile");
                    if (xmlNodeList != null)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            var fileName = xmlNode.Attributes["FileName"].Value;
                            var tenderName = xmlNode.Attributes["TenderName"].Value;
                            var tenderLx = xmlNode.Attributes["TenderLx"].Value;
                            var fileLx = xmlNode.Attributes["FileLx"].Value;
                            if (fileLx == "1")
                            {
                                var file1 = Path.Combine(zip, tenderName);
                                if (File.Exists(file1))
                                    list.Add(new NavMenu(fileName, new SignaturePageModel(file1, false, true), ""));
                            }
                        }
                    }
                }
                else if (ext == ServiceManager.Region.扩展名.答疑文件.ToLower())
                {
                    // Follows the same steps as the tender branch but reads DYFile nodes. It
                    // reuses the 招标文件.zip name and folder inside this call's TempFolder.
                    var doc1 = new XmlDocument();
                    doc1.Load(path);
                    var content = (doc1.SelectSingleNode("DYFile/DYFileContent") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(content)) throw new Exception("文件信息损坏：DYFileContent为空！");
                    var sign = (doc1.SelectSingleNode("DYFile/DYFileDigitalSignal") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(sign)) throw new Exception("文件信息损坏：DYFileDigitalSignal为空！");
                    // The DYFile layout also has to carry ZBRPublicKey, or opening fails below.
                    var zbEncryptPublicKey = (doc1.SelectSingleNode("DYFile/ZBRPublicKey") as XmlElement)?.InnerText;

                    if (string.IsNullOrEmpty(zbEncryptPublicKey)) throw new Exception("文件信息损坏：ZBRPublicKey为空！");

                    if (!Directory.Exists(TempFolder))
                        Directory.CreateDirectory(TempFolder);
                    Base64StrToFile(content, Path.Combine(TempFolder, "招标文件.zip"));

                    var zip = Path.Combine(TempFolder, "招标文件");

                    if (!ZipHelper.CheckZip(Path.Combine(TempFolder, "招标文件.zip"))) throw new Exception("文件损坏，未能解包");

                    ZipHelper.UnZipFile(Path.Combine(TempFolder, "招标文件.zip"), zip);
                    if (!GIssuance.File.IsExists(Path.Combine(zip, "PBZB.xml")))
                        throw new Exception("验证不通过[缺失 PBZB.xml]");


                    var xmlPbzb = new XmlDocument();
                    xmlPbzb.Load(Path.Combine(zip, "PBZB.xml"));
                    // Same manifest rule as the tender branch: entries with FileLx "1" whose file
                    // exists under the unpacked folder are listed.
                    var xmlNodeList = xmlPbzb.SelectNodes("XiangMuInfo/BiaoShu/ZBFileTender/ZBFile");
                    if (xmlNodeList != null)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            var fileName = xmlNode.Attributes["FileName"].Value;
                            var tenderName = xmlNode.Attributes["TenderName"].Value;
                            var tenderLx = xmlNode.Attributes["TenderLx"].Value;
                            var fileLx = xmlNode.Attributes["FileLx"].Value;
                            if (fileLx == "1")
                            {
                                var file1 = Path.Combine(zip, tenderName);
                                if (File.Exists(file1))
                                    list.Add(new NavMenu(fileName, new SignaturePageModel(file1, false, true), ""));
                            }

                        }
                    }
                }
                else if (ext == ServiceManager.Region.扩展名.投标文件.ToLower())
                {

                    // Encrypted bid file. The payload is decrypted in two steps with two different
                    // CA locks, and the user swaps locks between the prompts.
                    var doc1 = new XmlDocument();
                    doc1.Load(path);
                    var content = (doc1.SelectSingleNode("TBFile/Cryptograph") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(content)) throw new Exception("文件信息损坏：Cryptograph为空！");

                    // Cryptograph is the same node already checked through content, so it is
                    // non-empty here. DigitalEnvelope may be null and is passed on as is.
                    var DigitalEnvelope = doc1.SelectSingleNode("TBFile/DigitalEnvelope")?.InnerText;
                    var Cryptograph = doc1.SelectSingleNode("TBFile/Cryptograph")?.InnerText;
                    if (!Directory.Exists(TempFolder))
                        Directory.CreateDirectory(TempFolder);
                    // Stores the still-encrypted payload as GEFile.zip.enc in TempFolder.
                    Base64StrToFile(Cryptograph, Path.Combine(TempFolder, "GEFile.zip.enc"));
                    var ZBREncryptPublicKey = doc1.SelectSingleNode("//ZBREncryptPublicKey")?.InnerText;
                    try
                    {
                        // Makes sure an empty GEFile.zip.base64 file exists in TempFolder before
                        // decryption starts.
                        if (!GFileHelper.FileExists(Path.Combine(TempFolder, "GEFile.zip") + ".base64"))
                        {
                            File.Create(Path.Combine(TempFolder, "GEFile.zip") + ".base64").Close();
                        }

                        // The prompts are modal, so the user has to confirm the bidder lock is
                        // inserted before TBDecryptFile runs, and then confirm the lock swap
                        // before ZBDecryptFile.
                        GMessageHelper.ShowWarningInfo("进入第一次解密，确保当前插入的锁是投标人的锁后点确定！");
                        var envelope = GIssuance.SecurityService<ISecurityAutoXml>().TBDecryptFile(DigitalEnvelope);
                        if(string.IsNullOrEmpty(envelope)) throw new Exception("招标信封第一次解密失败！");

                        GMessageHelper.ShowWarningInfo("进入第二次解密，需要更换CA锁为招标的锁然后点确定！");
                        GIssuance.SecurityService<ISecurityAutoXml>().ZBDecryptFile(Cryptograph, Path.Combine(TempFolder, "GEFile.zip"), envelope);

                        // ZBDecryptFile reports no result, so the presence of GEFile.zip is the
                        // only success test.
                        if (!GIssuance.File.IsExists(Path.Combine(TempFolder, "GEFile.zip"))) throw new Exception("验证不通过[缺失 GEFile.zip]");

                    }
                    catch (Exception e)
                    {
                        // One specific HResult is turned into a message about the CA driver and
                        // lock. Every other exception is rethrown with throw;, which keeps its
                        // original stack trace.
                        if (e.HResult == -2146232800)
                        {
                            throw new Exception($"证书未注册到系统中，请确认已安装CA驱动并接入CA锁。");
                        }
                        throw;
                    }

                    // Extracts into TempFolder itself, so TB.xml and the BiaoShu, JiShuBiao and
                    // JingJibiao folders sit directly under it. The export's parent-folder lookup
                    // depends on this layout.
                    GIssuance.Zip.UnZip(Path.Combine(TempFolder, "GEFile.zip"), TempFolder);

                    if (!GIssuance.File.IsExists(Path.Combine(TempFolder, "TB.xml")))
                        throw new Exception("验证不通过[缺失 TB.xml]");

                    var xmlTb = new XmlDocument();
                    xmlTb.Load(Path.Combine(TempFolder, "TB.xml"));
                    // TBFiles entries are looked up in BiaoShu and TBFilesTech entries in
                    // JiShuBiao, so bid menus list the BiaoShu PDFs first and the technical ones
                    // after.
                    var xmlNodeList = xmlTb.SelectNodes("XiangMuInfo/BiaoShu/TBFiles");
                    if (xmlNodeList != null)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            var fileName = xmlNode.Attributes["FileName"].Value;
                            var tenderName = xmlNode.Attributes["TenderName"].Value;
                            var file = Path.Combine(TempFolder, "BiaoShu", tenderName);
                            if (File.Exists(file))
                                list.Add(new NavMenu(fileName, new SignaturePageModel(file, false, true), ""));
                        }
                    }

                    var xmlNodeList2 = xmlTb.SelectNodes("XiangMuInfo/BiaoShu/TBFilesTech");
                    if (xmlNodeList2 != null)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList2)
                        {
                            var fileName = xmlNode.Attributes["FileName"].Value;
                            var tenderName = xmlNode.Attributes["TenderName"].Value;
                            var file = Path.Combine(TempFolder, "JiShuBiao", tenderName);
                            if (File.Exists(file))
                                list.Add(new NavMenu(fileName, new SignaturePageModel(file, false, true), ""));
                        }
                    }
                }
                else if (ext == ServiceManager.Region.扩展名.未加密投标文件.ToLower())
                {
                    // The unencrypted bid file is itself a zip. It is extracted straight into
                    // TempFolder, giving the same layout as the decrypted bid.
                    GFileHelper.DirectoryCreate(TempFolder);
                    GIssuance.Zip.UnZip(path, TempFolder);
                    if (!GIssuance.File.IsExists(Path.Combine(TempFolder, "TB.xml")))
                        throw new Exception("验证不通过[缺失 TB.xml]");

                    var xmlTb = new XmlDocument();
                    xmlTb.Load(Path.Combine(TempFolder, "TB.xml"));
                    var xmlNodeList = xmlTb.SelectNodes("XiangMuInfo/BiaoShu/TBFiles");
                    if (xmlNodeList != null)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            var fileName = xmlNode.Attributes["FileName"].Value;
                            var tenderName = xmlNode.Attributes["TenderName"].Value;
                            var file = Path.Combine(TempFolder, "BiaoShu", tenderName);
                            if (File.Exists(file))
                                list.Add(new NavMenu(fileName, new SignaturePageModel(file, false, true), ""));
                            file = Path.Combine(TempFolder, "JingJiBiao", tenderName);
                        }
                    }

                    // Technical-part entries, resolved under JiShuBiao exactly as in the encrypted
                    // branch.
                    var xmlNodeList2 = xmlTb.SelectNodes("XiangMuInfo/BiaoShu/TBFilesTech");
                    if (xmlNodeList2 != null)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList2)
                        {
                            var fileName = xmlNode.Attributes["FileName"].Value;
                            var tenderName = xmlNode.Attributes["TenderName"].Value;
                            var file = Path.Combine(TempFolder, "JiShuBiao", tenderName);
                            if (File.Exists(file))
                                list.Add(new NavMenu(fileName, new SignaturePageModel(file, false, true), ""));
                        }
                    }
                }
                else if (ext == ServiceManager.Region.扩展名.控制价文件.ToLower())
                {
                    // Control-price file: a Base64 zip wrapped in BDFile XML, with the same
                    // presence checks as the tender branch.
                    var doc = new XmlDocument();
                    doc.Load(path);

                    var content = (doc.SelectSingleNode("BDFile/BDFileContent") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(content)) throw new Exception("文件信息损坏：BDFileContent为空！");
                    var sign = (doc.SelectSingleNode("BDFile/BDFileDigitalSignal") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(sign)) throw new Exception("文件信息损坏：BDFileDigitalSignal为空！");
                    var zbEncryptPublicKey = (doc.SelectSingleNode("BDFile/ZBRPublicKey") as XmlElement)?.InnerText;
                    if (string.IsNullOrEmpty(zbEncryptPublicKey)) throw new Exception("文件信息损坏：ZBRPublicKey为空！");

                    if (!Directory.Exists(TempFolder))
                        Directory.CreateDirectory(TempFolder);
                    Base64StrToFile(content, Path.Combine(TempFolder, "控制价文件.zip"));

                    var zip = Path.Combine(TempFolder, "控制价文件");

                    if (!ZipHelper.CheckZip(Path.Combine(TempFolder, "控制价文件.zip"))) throw new Exception("文件损坏，未能解包");

                    // Unpacks into a 控制价文件 subfolder, so BD.xml and BiaoShu sit under
                    // <TempFolder>\控制价文件.
                    ZipHelper.UnZipFile(Path.Combine(TempFolder, "控制价文件.zip"), zip);
                    if (!GIssuance.File.IsExists(Path.Combine(zip, "BD.xml")))
                        throw new Exception("验证不通过[缺失 BD.xml]");


                    var xmlBd = new XmlDocument();
                    xmlBd.Load(Path.Combine(zip, "BD.xml"));
                    // Each EconFile entry must also carry the FileSignature and PbSignatureKey
                    // attributes. Every existing file is listed under the fixed title 控制价文件, which
                    // is the header the export branch checks for.
                    var xmlNodeList = xmlBd.SelectNodes("XiangMuInfo/BiaoShu/KongZhiJia/EconFile");
                    if (xmlNodeList != null)
                    {
                        foreach (XmlNode xmlNode in xmlNodeList)
                        {
                            var fileName = xmlNode.Attributes["FileName"].Value;
                            var tenderName = xmlNode.Attributes["TenderName"].Value;
                            var signature = xmlNode.Attributes["FileSignature"].Value;
                            var pbSignatureKey = xmlNode.Attributes["PbSignatureKey"].Value;
                            var file = Path.Combine(zip, "BiaoShu", tenderName);
                            if (File.Exists(file))
                                list.Add(new NavMenu("控制价文件", new SignaturePageModel(file, false, true), ""));

                        }
                    }
                }
                else
                {
                    // Any extension that matches none of the region's configured types ends up
                    // here.
                    throw new Exception($"解析失败，不支持的文件类型");
                }

                return list;
            }
            catch (AggregateException ae)
            {
                // Joins the inner exception messages with commas, logs the result, and rethrows it
                // as a plain Exception. For example, inner messages "a" and "b" give "a,b".
                string result = "";
                foreach (var e in ae.InnerExceptions)
                {
                    result += $"{e.Message},";
                }
                // Trim removes the trailing comma left by the loop. It would also remove commas at
                // the very start or end of the messages themselves.
                result = result.Trim(',');
                ServiceManager.LoggerFacade.Error(result, null);
                throw new Exception(result);
            }
        }
        private static string WorkDir(string value)
        {
            // Resolves value relative to the work directory of the current solution.
            return Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, value);
        }
        /// <summary>
        /// Base64到正常字符
        /// </summary>
        public static string FromBase64Str(string Str)
        {
            // Decodes with Encoding.Default, which is the system ANSI code page on .NET Framework
            // and UTF-8 on .NET Core. Malformed Base64 throws FormatException.
            byte[] bytes = Convert.FromBase64String(Str);
            return Encoding.Default.GetString(bytes);
        }

        /// <summary>
        /// Reads 项目信息.xml from TempFolder, so OpenFile has to have run first. For each 标段信息 element
        /// it looks for &lt;workpath&gt;\&lt;唯一标识&gt;\招标清单.pdf. For example, ID "B1" named "一标段"
        /// gives the menu "一标段_招标清单".
        /// </summary>
        public List<NavMenu> LoadBQItemFiles(string workpath)
        {
            var list = new List<NavMenu>();
            XmlDocument doc = new XmlDocument();
            doc.Load(Path.Combine(TempFolder, "项目信息.xml"));
            // The 项目信息/标段列表 node has to exist, otherwise SelectNodes is called on null and throws.
            XmlNodeList BiaoduanList = doc.SelectSingleNode("项目信息/标段列表").SelectNodes("标段信息");

            foreach (System.Xml.XmlNode BiaoduanNode in BiaoduanList)
            {
                string ID = ((System.Xml.XmlElement)BiaoduanNode).GetAttribute("唯一标识");
                string Name = ((System.Xml.XmlElement)BiaoduanNode).GetAttribute("标段名称");
                var file = System.IO.Path.Combine(workpath, ID, "招标清单.pdf");
                if (File.Exists(file))
                    list.Add(new NavMenu(Name + "_招标清单", new SignaturePageModel(file, false, true), ""));
            }

            return list;
        }


        /// <summary>
        /// Decodes the whole string in memory before opening the file, so bad Base64 leaves no
        /// output file.
        /// </summary>
        private void Base64StrToFile(string base64Str, string outPath)
        {
            var bytes = Convert.FromBase64String(base64Str);
            // FileMode.Create truncates any existing file at outPath. The using block closes the
            // stream even if the write throws.
            using (var stream = new FileStream(outPath, FileMode.Create, FileAccess.Write))
            {
                stream.Write(bytes, 0, bytes.Length);
                stream.Flush();
            }
        }
    }
}

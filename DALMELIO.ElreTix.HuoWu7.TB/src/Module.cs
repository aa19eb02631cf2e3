/*
 * Imports a tender file into the bidding tool and builds the workbench for writing a bid.
 * AcceptAndVerifyZBFile accepts a tender by its region tag and version, and CreateModel sets up
 * the data model and the enterprise-library pickers. SyncZBData then handles the import:
 * SyncEnvelopeToData writes the Base64 zip from the envelope XML, the zip is unpacked under the
 * work directory, and PBZB.xml fills project info, the bid-opening table, template visibility and
 * the technical-file nodes before a background save. InitWorkBench adds the navigation flows and
 * tool buttons. The enterprise sync tool calls UpdateOneQYData on a worker thread and sends
 * collection edits to the UI dispatcher. State is shared through DataModel<Model>.Current, G7QYK,
 * ServiceManager and the frmZB viewer field.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Xml;
using DALMELIO.BidderPkg;
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using DALMELIO.ElreTix.Common;
using DianTiCommon = DALMELIO.ElreTix.Common.ElreTixCommon;
using Newtonsoft.Json;
using Application = System.Windows.Application;
using MessageBox = System.Windows.Forms.MessageBox;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// Overrides the GTBSolutionBase members for this module. Its only instance state is the frmZB
    /// viewer window; everything else is read from or written to DataModel&lt;Model&gt;.Current,
    /// G7QYK and ServiceManager.
    /// </summary>
    public class Module : GTBSolutionBase
    {
        public override string Version
        {
            get
            {
                // Reads the version of the executing assembly, so the reported version always
                // matches the built assembly.
                return System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        #region 解析招标文件

        /// <summary>
        /// 检查招标文件是否本模块可以解析
        /// </summary>
        /// <param name="zbfile">招标文件路径</param>
        /// <returns></returns>
        public override bool AcceptAndVerifyZBFile(string zbfile)
        {
            try
            {
                // The tag from GetZBFile is compared with Region.专业标识. Any other value rejects the
                // file quietly, without an entry in the error log.
                string zbBS = ElreTixCommon.GetZBFile(zbfile);
                if (zbBS != Region.专业标识)
                {
                    return false;
                }
                // Accepts only when projectCreateVersionMorepointVersion approves zbVersion
                // against 7.8.2015.4971. Otherwise the exception thrown here is caught just below,
                // so the caller still gets false and the message only reaches the log.
                if (ElreTixCommon.projectCreateVersionMorepointVersion(ElreTixCommon.zbVersion, "7.8.2015.4971"))
                    return true;
                else
                {
                    throw new Exception("当前版本不能支持 7.8.2015.4970 版本以下的招标文件新建项目，请使用 7.8.2015.4970 版本的投标工具新建项目");
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here, including the version exception above: it is logged and
                // the file counts as not accepted.
                ServiceManager.LogError("货物电梯匹配招标文件：", ex);
                return false;
            }
        }

        /// <summary>
        /// 检查招标文件是否满足解析的版本
        /// </summary>
        /// <param name="zbfile">招标文件路径</param>
        /// <returns></returns>
        public override void MatchForZBVers(string zbfile)
        {
            try
            {
            }
            catch (Exception ex)
            {
                ServiceManager.LogError(ex);
            }
        }
        #endregion

        #region 解析内容

        /// <summary>
        /// 初始化解决方案：初始化企业库与数据模型，并注册企业库资料的选择方法
        /// </summary>
        public override void CreateModel()
        {
            // Sets up the enterprise library and the Model cache first, because the three
            // registrations that follow all go through GCache.QYK.
            G7QYK.Init();
            GCache.Init<Model>();
            // Each registration stores a lambda under a string key. When invoked, the lambda opens
            // a modal selection window whose page model is built from one list of the chosen
            // source: 项目负责人, 项目管理人员, or the 质量_环境_安全健康管管理体系 certificates. Callers must use these
            // exact key strings.
            GCache.QYK.Regist("SelectXiangMuFuZeRenFunc", () => GMessageHelper.ShowDialogWithBg(ServiceManager.CreateWindow(new SelectQYKPageModel((source) => new 项目负责人单选PageModel(source.项目负责人)))));
            GCache.QYK.Regist("SelectXiangMuGuanLiRenYuanFunc", () => GMessageHelper.ShowDialogWithBg(ServiceManager.CreateWindow(new SelectQYKPageModel((source) => new 项目管理人员PageModel(source.项目管理人员)))));
            GCache.QYK.Regist("SelectGeLeiZhengShuFunc", () => GMessageHelper.ShowDialogWithBg(ServiceManager.CreateWindow(new SelectQYKPageModel((source) => new 各类证书PageModel(source.质量_环境_安全健康管管理体系)))));
        }

        /// <summary>
        /// 初始化投标工具：本函数当中会直接打开工作台页面
        /// </summary>
        public override void InitWorkBench()
        {
            // Two version guards run before any UI is built. The project's creation version must
            // not be newer than the running program, and HWCanOpenProject must accept it. Either
            // failure throws, so no flow or tool is added.
            var createVers = ServiceManager.SlnService.CurrentSln.Project.CreateVers;
            var progVers = ServiceManager.RModule.Version;
            if (!ElreTixCommon.projectCanOpen(createVers, progVers))
            {
                throw new Exception("当前工程的版本：" + createVers + "\r\n当前程序的版本：" + progVers + "\r\n程序不能打开更高版本的工程文件，请使用和工程版本相对应或者更高版本的程序打开此工程文件！");
            }
            //打开一个工程时,可以先判断工程的版本是否是不支持打开的版本，直接通过抛出错误拒绝打开
            if (!ElreTixCommon.HWCanOpenProject(createVers))
            {
                throw new Exception("当前工程的版本：" + createVers + "\r\n 当前程序的版本：" + progVers + "\r\n 程序不能打开 7.8.2015.4970 及一下版本的存档文件，请用 7.8.2015.4970 版本的程序打开此工程文件！");
            }

            // A '/' in a menu path nests the page under its parent entry. Each parent is therefore
            // added first, with a null page model, before its children.
            ObservableCollection<NavMenu> menusTB = new ObservableCollection<NavMenu>();

            menusTB.Add(new NavMenu("基本信息", null));
            menusTB.Add(new NavMenu("基本信息/基本信息", new BaseInfoPageModel()));
            menusTB.Add(new NavMenu("基本信息/开标一览表信息", new BidOpeningPageModel()));
            // Visible is a lambda evaluated against the current model, so the bill-of-quantities
            // menu follows 是否有清单. SyncZBData sets that flag from the '有无清单' bookmark.
            menusTB.Add(new NavMenu("编制工程量清单", null) { Visible = () => DataModel<Model>.Current.项目信息.是否有清单 });
            menusTB.Add(new NavMenu("编制工程量清单/工程量清单", new BQViewerPageModel("投标清单")) { Visible = () => DataModel<Model>.Current.项目信息.是否有清单 });
            menusTB.Add(new NavMenu("编制投标文件", null));
            menusTB.Add(new NavMenu("编制投标文件/资格审查文件", new 资格审查文件PageModel()));
            menusTB.Add(new NavMenu("编制投标文件/商务文件", new 商务标PageModel()));
            // The technical-file page appears only when 技术文件 holds nodes. SyncZBData rebuilds that
            // list from the TechPS/TechCS scoring items.
            menusTB.Add(new NavMenu("编制投标文件/技术文件", new 技术标PageModel()) { Visible = () => DataModel<Model>.Current.技术文件.Count > 0 });

            NavFlow flowTB = new NavFlow("编制", new NavTreeMainPageModel(menusTB));
            ServiceManager.WorkBenchService.FlowPads.Add(flowTB);
            // Opens the first flow pad whose Visible lambda returns true.
            ServiceManager.WorkBenchService.OpenPage(ServiceManager.WorkBenchService.FlowPads.FirstOrDefault(p => p.Visible()));
            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("同步企业库")
            {
                IcoImage = "获取报建信息.png",
                Command = s =>
                {
                    try
                    {
                        QYKWebServiceHelper.GetSysDate(true);
                        // Syncing needs every lock serial to be filled in, as checked by
                        // CheckIsCanUpdate. Otherwise the user is warned and neither the library
                        // nor the model is touched.
                        if (!CheckIsCanUpdate())
                        {
                            GMessageHelper.ShowWarningInfo("请完善基本信息模块企业名称，再同步企业库数据！");
                            return;
                        }
                        bool result = true;
                        // When companies are already present, a re-sync must be confirmed.
                        // Cancelling keeps the current library and skips the whole task.
                        if (G7QYK.企业.Count > 0)
                            result = GMessageHelper.Question("企业库已经同步，需要重新同步企业库吗？（重新同步企业库需要重新挑选资料）\r\n“确定”：删除原有企业库重新同步\r\n“取消”：使用当前已同步的企业库");

                        if (result)
                        {
                            // A confirmed re-sync clears G7QYK.企业 before the worker starts, so
                            // every company is fetched again from the web service.
                            if (G7QYK.企业.Count > 0)
                                G7QYK.企业.Clear();
                            // The sync body runs on a worker through ProgressBarTasker. Every add
                            // or remove on G7QYK.企业 inside it goes through
                            // Application.Current.Dispatcher.Invoke, so the bound collection
                            // changes on the UI thread.
                            new ProgressBarTasker("同步企业库", 20).StartAsync(() =>
                            {
                                ServiceManager.WorkBenchService.OpenPage(flowTB);
                                ServiceManager.LoggerFacade.Error("*******************开始同步企业库****************");
                                List<string> listInfos = new List<string>();
                                // Consortium mode needs two things: the tender accepts consortia
                                // ('是' or '接受'), and the bidder chose consortium bidding ('是'). In
                                // every other case only the single bidder's company is synced.
                                if ((DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") && DataModel<Model>.Current.投标信息.是否联合体投标 == "是")
                                {
                                    ServiceManager.LoggerFacade.Error("*******************联合体获取企业库****************");
                                    // The loop walks backwards so that a removal does not shift
                                    // indexes still to be visited. It drops companies that are not
                                    // among the consortium members. For example, with companies
                                    // [A,B,C] and members {A,C}: i=2 keeps C, i=1 removes B, and
                                    // i=0 keeps A.
                                    for (int i = G7QYK.企业.Count - 1; i >= 0; i--)
                                    {
                                        QYK企业 source = G7QYK.企业[i];
                                        if (DataModel<Model>.Current.投标信息.联合体列表.Count(p => p.单位名称 == source.企业名称) <= 0)
                                            Application.Current.Dispatcher.Invoke(() => G7QYK.企业.Remove(source));
                                    }

                                    //企业名称同名验证
                                    if (DataModel<Model>.Current.投标信息.联合体列表.Count > 1)
                                    {
                                        // Groups the members by 单位名称 and keeps groups with more
                                        // than one entry. UpdateOneQYData files and matches
                                        // companies by name, so a duplicate stops the task after a
                                        // warning, before any fetch and before 企业库是否已同步 is set.
                                        var query = from g in (from item in DataModel<Model>.Current.投标信息.联合体列表
                                                               group item by item.单位名称)
                                                    where g.Count() > 1
                                                    select g;

                                        if (query.Count() > 0)
                                        {
                                            GMessageHelper.ShowWarningInfo("企业名称存在重复，请检查修改后再同步企业库数据！");
                                            return;
                                        }
                                    }

                                    ServiceManager.LoggerFacade.Error("*******************同步企业信息****************");
                                    // Each member is fetched by its own lock serial. Every result
                                    // line is collected for the summary dialog.
                                    foreach (var consortiumBid in DataModel<Model>.Current.投标信息.联合体列表)
                                    {
                                        ServiceManager.LoggerFacade.Error(string.Format("*******************同步{0}企业信息，企业锁号{1} ****************",
                                            consortiumBid.单位名称, consortiumBid.锁序列号));
                                        listInfos.Add(UpdateOneQYData(consortiumBid.锁序列号, consortiumBid.单位名称));
                                    }
                                    DataModel<Model>.Current.企业库是否已同步 = true;

                                    ServiceManager.LoggerFacade.Error("*******************联合体企业同步完成****************");

                                }
                                else
                                {
                                    ServiceManager.LoggerFacade.Error("*******************同步非联合体企业信息****************");
                                    for (int i = G7QYK.企业.Count - 1; i >= 0; i--)
                                    {
                                        QYK企业 source = G7QYK.企业[i];
                                        if (DataModel<Model>.Current.投标信息.投标单位名称 != source.企业名称)
                                            Application.Current.Dispatcher.Invoke(() => G7QYK.企业.Remove(source));
                                    }
                                    ServiceManager.LoggerFacade.Error(string.Format("*******************同步{0}企业信息，企业锁号{1} ****************",
                                        DataModel<Model>.Current.投标信息.投标单位名称, DataModel<Model>.Current.投标信息.投标单位锁序列号));
                                    // In debug mode a fixed lock serial and company name replace
                                    // the bidder's own values for this fetch.
                                    var originsern = DataModel<Model>.Current.投标信息.投标单位锁序列号;
                                    var originQYName = DataModel<Model>.Current.投标信息.投标单位名称;
                                    if (ServiceManager.IsDebug)
                                    {
                                        originsern = "0000000000";
                                        originQYName = "示例测试科技有限公司";
                                    }
                                    listInfos.Add(UpdateOneQYData(originsern, originQYName));
                                    ServiceManager.LoggerFacade.Error("*******************企业同步完成****************");

                                }
                                // listInfos gets one line for each company whose fetch ran, so the
                                // dialog appears whenever at least one fetch happened, successful
                                // or not.
                                if (listInfos.Count > 0)
                                {
                                    Application.Current.Dispatcher.Invoke(() => GMessageHelper.ShowDialogWithBg(new frmWarning(listInfos)));
                                    G7QYK.RaiseChanged();
                                }
                                Application.Current.Dispatcher.Invoke(() => G7QYK.RaiseChanged());

                            }, true);
                            ServiceManager.LoggerFacade.Error("*******************同步完成end****************");
                        }
                    }
                    catch (Exception e)
                    {
                        // Failures here are written to the log with message, source and stack
                        // trace. No message box is shown.
                        ServiceManager.LoggerFacade.Error(string.Format("*******************{0}****************", e.Message + "       " + e.Source + "     " + e.StackTrace));
                    }
                }
            });
            // Signing flow: the user must first choose a signing certificate. The bid files are
            // then converted on a worker, and the resulting tree replaces the flow's navigation
            // after WorkPad is cleared. The flow is enabled only while flowTB reports zero errors.
            NavFlow flowBQ = new NavFlow("签章", new NavTreeMainPageModel(new ObservableCollection<NavMenu>()))
            {
                IcoImage = "签章.png",
                Command = sender =>
                {
                    //添加选择证书接口
                    if (!GSignature.SelectSignature())
                        return;

                    new ProgressBarTasker("转换文件", 20).StartAsync(() =>
                    {
                        var flow = sender;
                        (flow.PageModel as NavTreeMainPageModel).WorkPad = null;
                        (flow.PageModel as NavTreeMainPageModel).NavTree = ConvertFilesHelper.RunConvert();
                        ServiceManager.WorkBenchService.OpenPage(flow);
                    }, true);
                },
                Enabled = () => flowTB.SumErrorCount() == 0
            };

            ServiceManager.WorkBenchService.FlowPads.Add(flowBQ);
            if (flowBQ != null)
            {
                // Reopening a project that was already converted and has no editing errors
                // rebuilds the signing tree at once. That flow then opens in place of the one
                // opened earlier.
                if (flowTB.SumErrorCount() == 0 && DataModel<Model>.Current.是否已转换)
                {
                    (flowBQ.PageModel as NavTreeMainPageModel).WorkPad = null;
                    (flowBQ.PageModel as NavTreeMainPageModel).NavTree = ConvertFilesHelper.RunConvert();
                    (flowBQ.PageModel as NavTreeMainPageModel).SumErrorCount();
                    ServiceManager.WorkBenchService.OpenPage(flowBQ);
                }
            }

            // The generate flow is enabled when there are no errors and conversion has run, or at
            // any time in debug mode. IssuanceBidFile does the generation.
            ServiceManager.WorkBenchService.FlowPads.Add(new NavFlow("生成", new IssuancePageModel(IssuanceHelper.IssuanceBidFile, "生成投标文件", false)) { Enabled = () => (ServiceManager.ErrorCount <= 0 && DataModel<Model>.Current.是否已转换) || ServiceManager.IsDebug });

            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("浏览招标文件")
            {
                IcoImage = "查看标书.png",
                Command = sender =>
                {
                    // Builds one menu entry for each PDF found under 招标书\GEFile. When 答疑次数 is set,
                    // the main document 招标文件正文 is listed under the name 澄清文件正文 instead.
                    ObservableCollection<NavMenu> navMenus = new ObservableCollection<NavMenu>();
                    List<FileInfo> listfiles = FileGet.getFile(ServiceManager.SlnService.CurrentSln.WorkDir + @"\招标书\GEFile", ".pdf", true, false);
                    string filePath = "";
                    string fileName = "";
                    string docNavName = "";
                    foreach (FileInfo file in listfiles)
                    {
                        filePath = file.FullName;
                        if (File.Exists(filePath))
                        {
                            fileName = System.IO.Path.GetFileNameWithoutExtension(filePath);
                            docNavName = fileName;
                            if (fileName == "招标文件正文" && !string.IsNullOrEmpty(DataModel<Model>.Current.项目信息扩展.答疑次数))
                            {
                                docNavName = "澄清文件正文";
                            }
                            navMenus.Add(new NavMenu(docNavName, new LookDocumentPageModel(filePath, true)));
                        }
                    }
                    // frmZB holds one viewer at a time: any earlier window is closed before the
                    // new one is shown. The import-clarification tool closes it as well.
                    if (frmZB != null)
                    {
                        frmZB.Close();
                    }
                    frmZB = new Viewer() { DataContext = new ViewerPageModel(navMenus, "浏览招标文件") };
                    frmZB.Show();
                }
            });

            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("导出招标文件")
            {
                IcoImage = "导出.png",
                Command = sender =>
                {
                    try
                    {
                        // Exports into a folder named after the solution inside the chosen
                        // directory. If that folder already exists and the user confirms, it is
                        // deleted together with all its contents before the copy.
                        FolderBrowserDialog dialog = new FolderBrowserDialog();
                        if (dialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                        {
                            string sourcepath = Path.Combine(dialog.SelectedPath, ServiceManager.SlnService.CurrentSln.SlnName);
                            if (Directory.Exists(sourcepath))
                            {
                                if (MessageBox.Show("该路径有相同名称文件夹,确定覆盖吗？", "提示", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.Cancel)
                                    return;

                                Directory.Delete(sourcepath, true);

                            }
                            // After the delete above, or when no such folder existed, this is
                            // always true, so the folder is created fresh.
                            if (!Directory.Exists(sourcepath))
                            {
                                Directory.CreateDirectory(sourcepath);
                            }
                            string destpath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标书/GEFile/招标文件正文.pdf");
                            // The main tender PDF is copied without an existence check. If it is
                            // missing, the copy throws and the catch below only logs it, with no
                            // success message. The bill PDF and XML are copied only when present.
                            File.Copy(destpath, Path.Combine(sourcepath, "招标文件正文.pdf"), true);
                            string tdPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标书/GEFile/工程量清单.pdf");
                            string tdSourcePath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir,
                                "招标书/GEFile/标准建设项目.xml");
                            if (File.Exists(tdPath))
                                File.Copy(tdPath, Path.Combine(sourcepath, "工程量清单.pdf"), true);
                            // The bill XML is copied byte for byte but saved with the .13jz
                            // extension.
                            if (File.Exists(tdSourcePath))
                                File.Copy(tdSourcePath, Path.Combine(sourcepath, "工程量清单.13jz"), true);
                            //答疑文件拷贝
                            string zbdirString = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "招标书", "GEFile");
                            if (!string.IsNullOrEmpty(DataModel<Model>.Current.项目信息扩展.答疑次数))
                            {
                                // Clarification files are copied only when 答疑次数 is non-empty.
                                // Every file in GEFile whose name starts with 答疑文件 is included.
                                string[] files = Directory.GetFiles(zbdirString, "答疑文件*");
                                for (int i = 0; i < files.Length; i++)
                                {
                                    FileInfo fileinfo = new FileInfo(files[i]);
                                    File.Copy(fileinfo.FullName, Path.Combine(sourcepath, fileinfo.Name), true);
                                }
                            }
                            GMessageHelper.Success("导出招标文件成功！");
                            // Opens the exported folder through the shell, only after all copies
                            // succeeded.
                            System.Diagnostics.Process.Start(sourcepath);
                        }
                    }
                    catch (Exception e)
                    {
                        ServiceManager.LoggerFacade.Error("导出招标文件:" + e.Message + "     " + e.InnerException);
                    }
                }
            });
            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("导入答疑文件")
            {
                IcoImage = "更新答疑文件.png",
                Command = sender =>
                {
                    try
                    {
                        // The viewer is closed before the clarification import, so documents are
                        // shown again only after the user reopens the viewer.
                        if (frmZB != null)
                        {
                            frmZB.Close();
                        }
                        UpdateDYPageModel updateDY = new UpdateDYPageModel();
                        // UpdateDY gets flowTB, the editing flow built above, together with its
                        // page models.
                        updateDY.UpdateDY(flowTB);
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow(ex, "");
                    }
                }
            });
            ServiceManager.WorkBenchService.ToolPads.Add(new NavTool("查看投标文件")
            {
                IcoImage = "查看标书.png",
                Command = sender =>
                {
                    var proc = new System.Diagnostics.Process();
                    // Starts the external viewer with the last generated bid path in quotes, so a
                    // path containing spaces stays one argument. The tool is enabled only with no
                    // errors, 是否已生成 set, and a non-empty path.
                    proc.StartInfo.FileName = Path.Combine(ServiceManager.ExesRoot, "DALMELIO.Viewer.exe");
                    proc.StartInfo.Arguments = string.Format("\"{0}\"", DataModel<Model>.Current.最后一次标书位置);
                    proc.Start();
                },
                Enabled = () =>
                {
                    return ServiceManager.ErrorCount <= 0 && DataModel<Model>.Current.是否已生成 && !string.IsNullOrEmpty(DataModel<Model>.Current.最后一次标书位置);
                }
            });
        }

        /// <summary>
        /// 判断是否可以更新企业库数据
        /// </summary>
        /// <returns></returns>
        private bool CheckIsCanUpdate()
        {
            // Starts as true and can only flip to false. In consortium mode any member with an
            // empty 锁序列号 fails the check; otherwise the bidder's own serial must be set. Any
            // exception, such as a null member list, also gives false.
            bool canUpdate = true;
            try
            {
                if ((DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") && DataModel<Model>.Current.投标信息.是否联合体投标 == "是")
                {
                    foreach (ConsortiumBid item in DataModel<Model>.Current.投标信息.联合体列表)
                    {
                        if (string.IsNullOrEmpty(item.锁序列号))
                            canUpdate = false;
                    }
                }
                else
                {
                    //判断投标单位锁序列号是否为空
                    if (string.IsNullOrEmpty(DataModel<Model>.Current.投标信息.投标单位锁序列号))
                        canUpdate = false;
                }
            }
            catch
            {
                canUpdate = false;
            }
            return canUpdate;
        }

        /// <summary>
        /// 调用接口更新单个企业库数据
        /// </summary>
        /// <param name="CANum">CA锁序列号</param>
        /// <param name="CAName">CA对应的企业名称</param>
        /// <returns></returns>
        private string UpdateOneQYData(string CANum, string CAName)
        {
            // Returns one readable status line per company for the summary dialog and never
            // throws. A web-service or XML failure becomes the '同步失败' line and is logged.
            string result = string.Empty;
            try
            {
                string EnterResult = QYKWebServiceHelper.GetAllQyInfo(CANum);

                XmlDocument xmlInfo = new XmlDocument();
                // A null XmlResolver stops the parser from fetching any external DTD or entity
                // referenced in the service reply.
                xmlInfo.XmlResolver = null;
                xmlInfo.LoadXml(EnterResult);
                // Reads the children of ZhengType/Main[@Type='A0']; an empty set means the service
                // has no such company. If either node is missing, SelectSingleNode returns null,
                // the chained call throws, and the catch reports a failed sync.
                var a0Items = xmlInfo.SelectSingleNode("ZhengType").SelectSingleNode("Main[@Type='A0']").ChildNodes;

                //对获取的XML数据分析，如果原来存在该企业，则更新企业库列表，否则直接添加企业库数据
                if (a0Items.Count <= 0)
                {
                    result = CAName + "：未在企业库中找到该企业信息，请核实";
                }
                else
                {
                    // The raw reply is stored as 企业库\<company name>.xml in the work directory. It
                    // overwrites an earlier reply saved under the same name.
                    var filePath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "企业库", CAName + ".xml");
                    File.WriteAllText(filePath, EnterResult);

                    //企业信息对象
                    var updateafter = QYKUtilHelper.InitQYKQYInfo(xmlInfo.SelectSingleNode("ZhengType"));
                    // A company not yet in the library is added as parsed. An existing one is
                    // merged through MergeQYKItem; the matched entry is then removed and the
                    // merged one added in its place.
                    if (G7QYK.企业.Count(p => p.企业名称 == CAName) <= 0)
                        Application.Current.Dispatcher.Invoke(() => G7QYK.企业.Add(updateafter));

                    else
                    {
                        //原企业信息对象
                        QYK企业 updatebefor = null;
                        // If several entries share the name, the last match is the one merged and
                        // replaced.
                        foreach (var item in G7QYK.企业)
                        {
                            if (item.企业名称.Equals(CAName))
                            {
                                updatebefor = item;
                            }
                        }

                        //合并更新企业库数据库
                        var updated = QYKUtilHelper.MergeQYKItem(updatebefor, updateafter);
                        Application.Current.Dispatcher.Invoke(() =>
                        {
                            G7QYK.企业.Remove(updatebefor);
                            G7QYK.企业.Add(updated);
                        });

                    }
                    // Both sync flags are set only after a company was found and stored. A
                    // not-found reply or a failure leaves them as they were.
                    DataModel<Model>.Current.投标信息.企业库是否已同步 = true;
                    DataModel<Model>.Current.企业库是否已同步 = true;
                    result = CAName + "：企业信息同步成功";
                }
            }
            catch (Exception ex)
            {
                result = CAName + "：企业信息同步失败，请重新同步";
                ServiceManager.LoggerFacade.Error("企业信息同步失败:" + ex.Message + "     " + ex.InnerException);
            }
            return result;
        }

        /// <summary>
        /// 同步招标数据到投标工具
        /// 内容包括
        /// 招标文件的信息 项目信息
        /// 是否是联合体投标 是否接受 暗标技术文件 联合体投标人个数 投标信封 项目信息扩展
        /// 清单/开标一览表
        /// 按照招标文件生成投标文件目录
        /// </summary>
        /// <param name="zbfile">招标文件解压后文件夹</param>
        public override void SyncZBData(string zbfile)
        {
            try
            {
                // The envelope's zip is written to zbFilePath and unpacked into GEFile. PBZB.xml
                // and 标准建设项目.xml are then read from GEFile.
                string zbdirPath = ServiceManager.SlnService.CurrentSln.WorkDir + "\\招标书\\GEFile";
                string zbFilePath = zbdirPath + "招标文件.zip";
                // Failures inside SyncEnvelopeToData come out as its own exception and reach the
                // outer catch, which only logs them.
                if (!this.SyncEnvelopeToData(zbfile, zbFilePath))
                {
                    throw new FileNotFoundException("同步信封数据失败！");
                }
                ZipHelper.UnZipFile(zbFilePath, zbdirPath);

                // PBZB.xml carries all the project data read below. Without it the import stops
                // with an exception that is only logged.
                string PBZBfile = Path.Combine(zbdirPath, "PBZB.xml");
                if (!File.Exists(PBZBfile))
                {
                    throw new FileNotFoundException("招标文件缺失！");
                }
                var xmlDocument = new XmlDocument();
                xmlDocument.XmlResolver = null;
                xmlDocument.Load(PBZBfile);
                // The later queries run on this node, but because they start with '//' they are
                // absolute. They search the whole document, not only the subtree under
                // XiangMuInfo.
                var xiangMuInfoNode = xmlDocument.SelectSingleNode("//XiangMuInfo");
                if (xiangMuInfoNode == null)
                {
                    GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                    return;
                }
                #region 获取创建工程的时间工程GUID
                // Each run stamps the current local time in yyyy-MM-ddTHH:mm:ss format and a new
                // GUID. Importing twice therefore replaces both values.
                DataModel<Model>.Current.项目信息扩展.工程创建时间 = DateTime.Now.ToString("yyyy-MM-ddTHH:mm:ss");
                DataModel<Model>.Current.项目信息扩展.工程创建GUID = Guid.NewGuid().ToString();
                #endregion

                #region [基本信息模块--招标人信息]
                // Each attribute is copied only when present. A missing one leaves the field's
                // previous value unchanged.
                if (xiangMuInfoNode.Attributes["ZhaoBiaoDL"] != null)
                {
                    DataModel<Model>.Current.项目信息.招标代理名称 = xiangMuInfoNode.Attributes["ZhaoBiaoDL"].Value;
                }
                if (xiangMuInfoNode.Attributes["JianSheDW"] != null)
                {
                    DataModel<Model>.Current.项目信息.招标人名称 = xiangMuInfoNode.Attributes["JianSheDW"].Value;
                }
                if (xiangMuInfoNode.Attributes["XiangMuMC"] != null)
                {
                    DataModel<Model>.Current.项目信息.项目名称 = xiangMuInfoNode.Attributes["XiangMuMC"].Value;
                }
                if (xiangMuInfoNode.Attributes["XiangMuBH"] != null)//项目编号
                {
                    DataModel<Model>.Current.项目信息.项目编号 = xiangMuInfoNode.Attributes["XiangMuBH"].Value;
                }
                if (xiangMuInfoNode.Attributes["BiaoDuanBM"] != null)//标段编号
                {
                    DataModel<Model>.Current.投标信息.标段编号 = xiangMuInfoNode.Attributes["BiaoDuanBM"].Value;
                }
                if (xiangMuInfoNode.Attributes["BiaoDuanMC"] != null)
                {
                    DataModel<Model>.Current.投标信息.标段名称 = xiangMuInfoNode.Attributes["BiaoDuanMC"].Value;
                }
                if (xiangMuInfoNode.Attributes["JianSheDW"] != null)
                {
                    DataModel<Model>.Current.项目信息.招标人名称 = xiangMuInfoNode.Attributes["JianSheDW"].Value;
                }


                #endregion

                // Each ZBInfoMx carries a BookMarkName/MarkValue pair. The loop maps known names
                // onto the model and ignores all others.
                XmlNodeList _list = xiangMuInfoNode.SelectNodes("//BiaoShu//ZBInfo//ZBInfoMx");
                if (_list == null)
                {
                    GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                    return;
                }
                // Defaults before the loop are that a deposit is required and the payment method
                // is empty. Only a '是否需要投标保证金' bookmark with the value '否' changes them, setting
                // 免交 and no deposit.
                DataModel<Model>.Current.项目信息扩展.保证金缴纳方式 = "";
                DataModel<Model>.Current.项目信息扩展.是否需要投标保证金 = true;

                foreach (XmlElement item in _list)
                {
                    string bookMarkName = item.GetAttribute("BookMarkName");

                    if (bookMarkName == "是否接受联合体投标")
                    {
                        // Normalises the value to one of two strings: '否' or '不接受' become 不接受, and
                        // any other value, including an empty one, becomes 接受.
                        DataModel<Model>.Current.项目信息.是否接受联合体投标 = item.GetAttribute("MarkValue") == "否" || item.GetAttribute("MarkValue") == "不接受" ? "不接受" : "接受";
                    }
                    else if (bookMarkName == "是否暗标")
                    {
                        // The value '1' marks an anonymous technical bid. The PBBFSet TechAB
                        // attribute read later overrides this when it is present.
                        DataModel<Model>.Current.投标信息.技术标是否暗标 = item.GetAttribute("MarkValue") == "1";
                    }
                    else if (bookMarkName == "投标有效期"
                        || bookMarkName == "质量标准"
                        || bookMarkName == "计划工期"
                        || bookMarkName == "最高投标限价"
                        || bookMarkName == "开标时间完整")//这些属性取ZBInfo不可取TenderInfo
                    {
                        // continue skips every remaining check for these names. For all other
                        // bookmarks, the separate if statements below are each tested in turn.
                        continue;
                    }
                    else if (bookMarkName == "项目编号")
                    {
                        DataModel<Model>.Current.项目信息.项目编号 = item.GetAttribute("MarkValue");
                    }
                    if (bookMarkName == "地区专业标识")
                    {
                        ServiceManager.Region.专业标识 = item.GetAttribute("MarkValue");
                    }
                    if (bookMarkName == "有无清单")
                    {
                        DataModel<Model>.Current.项目信息.是否有清单 = item.GetAttribute("MarkValue") == "1";
                    }
                    if (bookMarkName == "报价方式")
                    {
                        // Any '报价方式' bookmark resets the quote list to a single 投标总报价 row,
                        // whatever its value.
                        DataModel<Model>.Current.投标多报价列表 = new ObservableCollection<G7投标报价项>() { new G7投标报价项() { 序号 = "1", 列内容 = "", 报价名称 = "投标总报价" } };
                    }
                    if (bookMarkName == "是否需要投标保证金")
                    {
                        //是否需要投标保函;没有取“是否需要投标保证金”-是否需要投标担保
                        if (item.GetAttribute("MarkValue") == "否")
                        {
                            DataModel<Model>.Current.项目信息扩展.保证金缴纳方式 = "免交";
                            DataModel<Model>.Current.项目信息扩展.是否需要投标保证金 = false;
                        }
                    }
                }

                #region 根据不同方式,生成不同的一览表
                // 针对清单与非清单的投标文件结构不一样
                if (!DataModel<Model>.Current.项目信息.是否有清单)
                {
                    // Without a bill, the table follows the tender's KBInfoMX rows, each giving
                    // 序号, 列名称 and 类型. After the loop, the 项目负责人 and 投标总价（元） rows become editable
                    // and 质量标准 is fixed to 合格. If a named row is absent, FirstOrDefault returns
                    // null, the assignment throws, and the outer catch ends the import.
                    XmlNodeList list = xiangMuInfoNode.SelectNodes("//JingJiBiao//KBInfo//KBInfoMX");
                    if (list == null)
                    {
                        GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                        return;
                    }
                    DataModel<Model>.Current.开标一览表.Clear();
                    foreach (XmlElement item in list)
                    {
                        BidOpening bidOpening = new BidOpening();
                        // The RowEdit and 列内容 set here for 质量标准 are overridden after the loop.
                        if (item.GetAttribute("MC") == "质量标准")
                        {
                            bidOpening.列内容 = "";
                            bidOpening.RowEdit = true;
                        }

                        bidOpening.序号 = item.GetAttribute("ID");
                        bidOpening.列名称 = item.GetAttribute("MC");
                        bidOpening.类型 = item.GetAttribute("Type");
                        DataModel<Model>.Current.开标一览表.Add(bidOpening);
                    }

                    DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "项目负责人").RowEdit = true;
                    DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "质量标准").RowEdit = false;
                    DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "质量标准").列内容 = "合格";
                    DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "投标总价（元）").RowEdit = true;
                }
                else
                {
                    // With a bill, the four rows are fixed in code rather than read from the
                    // tender, and only 工期（日历天） is editable. The model's table is replaced by this
                    // new collection.
                    ObservableCollection<BidOpening> fixedTable = new ObservableCollection<BidOpening>();
                    fixedTable.Add(new BidOpening() { 列名称 = "投标总价（元）", 序号 = "1", 列内容 = "", RowDelete = false, RowEdit = false });
                    fixedTable.Add(new BidOpening() { 列名称 = "质量标准", 序号 = "2", 列内容 = "合格", RowDelete = false, RowEdit = false });
                    fixedTable.Add(new BidOpening() { 列名称 = "工期（日历天）", 序号 = "3", 列内容 = "", RowDelete = false, RowEdit = true });
                    fixedTable.Add(new BidOpening() { 列名称 = "项目负责人", 序号 = "4", 列内容 = "", RowDelete = false, RowEdit = false });
                    DataModel<Model>.Current.开标一览表.Clear();
                    DataModel<Model>.Current.开标一览表 = fixedTable;
                    DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "投标总价（元）").RowEdit = false;
                }
                #endregion

                XmlNodeList tbFileNodes = xiangMuInfoNode.SelectNodes("//BiaoShu//TBFileTender//TBFileMx");
                if (tbFileNodes == null)
                {
                    GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                    return;
                }
                //不忘先清空所有
                DianTiCommon.SetTemplateNodesVisible(DataModel<Model>.Current.资格审查文件, false);
                DianTiCommon.SetTemplateNodesVisible(DataModel<Model>.Current.商务文件, false);
                DianTiCommon.SetTemplateNodesVisible(DataModel<Model>.Current.技术文件, false);
                // Every node of the three templates was hidden just above. Each FileName listed in
                // TBFileMx is now made visible in whichever template holds it, so the templates
                // end up showing only the files the tender lists.
                foreach (XmlElement item in tbFileNodes)
                {
                    string fileName = item.GetAttribute("FileName");
                    //项目模板XML只负责生成模板，由本类实现代码内生成，这样保证更新模板不丢失旧数据
                    DianTiCommon.SetTemplateNodeVisible(DataModel<Model>.Current.资格审查文件, fileName, true);
                    DianTiCommon.SetTemplateNodeVisible(DataModel<Model>.Current.技术文件, fileName, true);
                    DianTiCommon.SetTemplateNodeVisible(DataModel<Model>.Current.商务文件, fileName, true);
                }

                XmlNode currentPFNode = xiangMuInfoNode.SelectSingleNode("//BiaoShu//PFMethod//PBBFSet");
                if (currentPFNode == null)
                {
                    GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                    return;
                }
                // TechAB overrides the value taken from the 是否暗标 bookmark.
                if (currentPFNode.Attributes["TechAB"] != null)
                {
                    DataModel<Model>.Current.投标信息.技术标是否暗标 = currentPFNode.Attributes["TechAB"].Value == "1";//“是否暗标”以这个属性为准
                }
                if (currentPFNode.Attributes["IsAllowZGYS"] != null)//是否资格预审改为是否允许资格预审方式
                {
                    // '1' maps to 资格后审, and any other value maps to 资格预审.
                    DataModel<Model>.Current.项目信息.资审方式 = currentPFNode.Attributes["IsAllowZGYS"].Value == "1" ? "资格后审" : "资格预审";
                }
                if (currentPFNode.Attributes["PBBFName"] != null)
                {
                    var pfname = currentPFNode.Attributes["PBBFName"].Value;
                    var pfname_out = "";
                    // Two region-specific method names are shortened; for example, 盐城省版综合评估法
                    // becomes 综合评估法. Any other name is kept as given.
                    switch (pfname)
                    {
                        case "盐城省版综合评估法":
                            pfname_out = "综合评估法";
                            break;
                        case "盐城省版合理低价法":
                            pfname_out = "合理低价法";
                            break;
                        default:
                            pfname_out = currentPFNode.Attributes["PBBFName"].Value;
                            break;
                    }
                    DataModel<Model>.Current.项目信息.评标办法 = pfname_out;
                }

                XmlNodeList SwPFNodes = xiangMuInfoNode.SelectNodes("//BiaoShu//PFMethod//CBPS");
                if (SwPFNodes == null)
                {
                    GMessageHelper.ShowFailInfo("招标文件损坏,无法解析！");
                    return;
                }

                XmlNodeList PSSC0Nodes = xiangMuInfoNode.SelectNodes("//BiaoShu//PFMethod//TechPS/TechCS");

                if (PSSC0Nodes != null)
                {
                    // The technical-file list is rebuilt from scratch. Each TechCS becomes a node
                    // whose BookMark is its Psys text with line breaks and characters such as ; /
                    // \ : " < > | removed. For example, 'A/B:C' becomes 'ABC'. An item left empty
                    // after this is skipped.
                    DataModel<Model>.Current.技术文件.Clear();
                    foreach (XmlElement item in PSSC0Nodes)
                    {
                        TemplateNode node = new TemplateNode();
                        string pfitem = item.GetAttribute("Psys");
                        pfitem = pfitem.Replace("\r", "").Replace("\n", "").Replace(";", "").Replace("/", "").Replace("\\", "").Replace(":", "").Replace(" * ", "").Replace(" ? ", "").Replace("\"", "").Replace("<", "").Replace(">", "").Replace("|", "");
                        if (pfitem != "")
                        {
                            node.BookMark = pfitem;
                            node.MarkNode = false;
                            node.File = "技术标空白文件.pdf";
                            // Each node requires the user to import a .doc, .docx or .pdf file,
                            // cannot be moved or deleted, and starts from 技术标空白文件.pdf.
                            node.MustImportUserFile = true;
                            node.CanImporteFile = true;
                            node.UserFileExt = "*.doc;*.docx;*.pdf";
                            node.Move = false;
                            node.Delete = false;
                            node.IsVisible = true;
                            node.IsSelected = false;
                            node.评标点查看地址 = item.GetAttribute("PFDMapUrl");
                            DataModel<Model>.Current.技术文件.Add(node);
                        }
                    }
                }

                // With a bill, 标准建设项目.xml must exist and ConvertTenderXmlToDB must succeed. Either
                // failure throws to the outer catch after the model has already been changed.
                if (DataModel<Model>.Current.项目信息.是否有清单)
                {
                    string BQPath = Path.Combine(zbdirPath, @"标准建设项目.xml");
                    if (!File.Exists(BQPath))
                    {
                        throw new FileNotFoundException("招标文件清单缺失！");
                    }
                    if (!BQCheckHelper.ConvertTenderXmlToDB(BQPath))
                    {
                        throw new FileNotFoundException("招标文件清单结构不正确或异常！");
                    }
                }

                // The save runs as a background task that is not awaited, so SyncZBData returns
                // before saving has finished.
                Task.Run(() => ServiceManager.SlnService.SaveSln());//这一句一定要加到最后：解析完招标文件和清单后再保存方案

            }
            catch (Exception e)
            {
                // Every failure is only logged here, including the FileNotFoundExceptions above,
                // so the caller sees a normal return.
                ServiceManager.LoggerFacade.Error(e);
            }
        }

        /// <summary>
        /// 同步信封数据到静态数据中
        /// </summary>
        /// <param name="zbfile">招标文件路径</param>
        /// <param name="saveZipFilePath">招标文件实际路径</param>
        /// <returns></returns>
        private bool SyncEnvelopeToData(string zbfile, string saveZipFilePath)
        {
            // Handles both envelope kinds. A file whose extension equals the region's 答疑文件
            // extension is read from DYFile, DYGuid and DYFileContent; any other file from ZBFile,
            // ZBGuid and ZBFileContent. The GUID and the 招标人加密公钥 go into 项目信息扩展, and the Base64
            // content is written as the zip. The method returns true or throws.
            XmlDocument xmlDocument = new XmlDocument();
            xmlDocument.XmlResolver = null;

            try
            {
                xmlDocument.Load(zbfile);

                XmlNode zbZipNode;
                // Path.GetExtension keeps the leading dot, and the comparison is exact and
                // case-sensitive.
                if (Path.GetExtension(zbfile) == ServiceManager.Region.扩展名.答疑文件)
                {
                    zbZipNode = xmlDocument.SelectSingleNode("//DYFile");//zbfile对应名zbNode
                    // '//DYGuid' is an absolute path, so it is looked up anywhere in the document.
                    // If DYFile itself is missing, zbZipNode is null, this call throws, and the
                    // generic exception below is raised.
                    if (zbZipNode.SelectSingleNode("//DYGuid") != null)
                    {
                        DataModel<Model>.Current.项目信息扩展.招标文件GUID = zbZipNode.SelectSingleNode("//DYGuid").InnerText;
                    }
                    if (zbZipNode.SelectSingleNode("//DYFileContent") != null)
                    {
                        string fileContent = zbZipNode.SelectSingleNode("//DYFileContent").InnerText;
                        BinaryToFile(saveZipFilePath, fileContent);
                    }
                }
                else
                {
                    zbZipNode = xmlDocument.SelectSingleNode("//ZBFile");//zbfile对应名zbNode
                    if (zbZipNode.SelectSingleNode("//ZBGuid") != null)
                    {
                        DataModel<Model>.Current.项目信息扩展.招标文件GUID = zbZipNode.SelectSingleNode("//ZBGuid").InnerText;
                    }
                    if (zbZipNode.SelectSingleNode("//ZBFileContent") != null)
                    {
                        string fileContent = zbZipNode.SelectSingleNode("//ZBFileContent").InnerText;
                        BinaryToFile(saveZipFilePath, fileContent);
                    }
                }
                if (zbZipNode.SelectSingleNode("//ZBREncryptPublicKey") != null)//招标文件
                {
                    DataModel<Model>.Current.项目信息扩展.招标人加密公钥 = zbZipNode.SelectSingleNode("//ZBREncryptPublicKey").InnerText;
                }

                // A missing content node writes no zip, and that case turns into a failure here.
                // The exception is an already existing file from an earlier run, which passes this
                // check.
                if (!File.Exists(saveZipFilePath))
                {
                    throw new Exception("解析信封招标/答疑文件内容失败");
                }
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("解析招标/答疑文件失败！");
            }
            finally
            {
                xmlDocument.Clone();
            }
        }

        /// <summary>
        /// 二进制文件转文件
        /// </summary>
        /// <param name="path"></param>
        /// <param name="binary"></param>
        public void BinaryToFile(string path, string binary)
        {
            // FileMode.Create truncates any existing file, so the output is exactly the decoded
            // bytes. Invalid Base64 throws a FormatException after the file has already been
            // created empty.
            using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                using (BinaryWriter binaryWriter = new BinaryWriter(fs))
                {
                    binaryWriter.Write(System.Convert.FromBase64String(binary));
                    binaryWriter.Close();
                }
            }
        }
        #endregion

        #region 界面元素

        /// <summary>
        /// The one tender-viewer window, shared by the browse and import-clarification tools. It
        /// stays null until the user first browses the tender.
        /// </summary>
        private Viewer frmZB;
        #endregion
    }
}

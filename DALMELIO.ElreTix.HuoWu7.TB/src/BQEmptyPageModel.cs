/*
 * Imports an XML bid file for a bill-of-quantities item and exports that item's DOCX template,
 * taking every file path from the navigation bar's FilePath and BQItemEntity. The constructor
 * hands the import handler to the nav bar as ReImportCommand and the export handler as
 * ExportCommand. An import runs on a background progress task in this order: it checks the file
 * against an XSD, copies a template .db to a new GUID-named database, and points the model at that
 * copy. It then extracts the XML into the copy, checks it against 招标清单.db, builds cache tables,
 * renders a PDF and opens it. The model's 投标清单数据库名称 and 原投标清单数据库名称 act as a current/previous pair,
 * so a failure after the switch can put the previous name back and delete the new copy.
 */
using DALMELIO.Framework;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Media.Imaging;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// Every path, file type and import flag used here comes from 清单NavBar and its BQItemEntity, so
    /// the page depends on the nav bar given to the constructor.
    /// </summary>
    public class BQEmptyPageModel : WpfPageModel
    {
        /// <summary>
        /// Set once in the constructor. The import task writes its flags and titles back to the
        /// same nav bar on the UI thread.
        /// </summary>
        public BQNavBar 清单NavBar = null;

        public BQEmptyPageModel(BQNavBar nb)
        {
            清单NavBar = nb;

            // One command object serves both this page's import button and the nav bar's re-import
            // button, so both run ImportFileHandlerExt.
            ImportCommand = new RelayCommand(ImportFileHandlerExt);

            nb.ReImportCommand = ImportCommand;
            nb.ExportCommand = new RelayCommand(ExportTemplateHandler);

            // If an earlier import succeeded, re-import is shown. Only the 投标清单/工程量清单 item is
            // explicitly collapsed when no import has succeeded; other items keep whatever
            // ReImportVisibility the nav bar already had.
            if (nb.IsImportSuccess)
            {
                清单NavBar.ReImportVisibility = "Visible";
            }

            if (nb.BQItemEntity.类型 == "投标清单" && nb.BQItemEntity.名称 == "工程量清单")
            {
                if (!nb.IsImportSuccess)
                {
                    清单NavBar.ReImportVisibility = "Collapsed";
                }
            }
        }

        public string ImportTitle
        {
            // Prefixes "导入" to the item's 类型, so 类型 "投标清单" gives "导入投标清单".
            get { return "导入" + 清单NavBar.BQItemEntity.类型; }
        }

        public BitmapImage Image
        {
            get
            {
                // A new BitmapImage is built on each get from a pack URI into the DALMELIO.ComnPkg
                // assembly's Imgs folder.
                var pic = new BitmapImage(new Uri("/DALMELIO.ComnPkg;component/Imgs/emptycos.png", UriKind.RelativeOrAbsolute));
                return pic;
            }
        }

        public string ImportFileExt
        {
            get
            {
                var info = "支持导入文件格式：";
                // ImportFileExt is appended as stored. The same value is also the open-dialog
                // filter pattern and, without its first character, the extension of the saved copy
                // of the imported file.
                return info + 清单NavBar.BQItemEntity.ImportFileExt;
            }
        }

        /// <summary>
        /// 导入
        /// </summary>
        private RelayCommand _ImportCommand;

        public RelayCommand ImportCommand
        {
            get { return _ImportCommand; }
            set
            {
                // Assigning the same command again raises no PropertyChanged.
                if (Equals(_ImportCommand, value)) return;
                _ImportCommand = value;
                RaisePropertyChanged("ImportCommand");
            }
        }

        private void ImportFileHandlerExt(object sender)
        {
            try
            {
                #region 选择文档

                // ImportFileExt serves as both the filter label and the pattern; a value such as
                // "*.xml" gives "文件(*.xml)|*.xml".
                var oFD = new OpenFileDialog
                {
                    Filter = string.Format("文件({0})|{0}", 清单NavBar.BQItemEntity.ImportFileExt)
                };
                // Cancelling returns before any database file is touched.
                if (oFD.ShowDialog() != true) return;
                var fileName = oFD.FileName;

                #endregion 选择文档

                // The stopwatch is reset and restarted between phases, so each logged time covers
                // only the step just finished.
                var sw = new Stopwatch();
                sw.Start();

                // Path of the previous database kept from the last import, under the solution's
                // WorkDir in the 投标清单 folder.
                var dbPath = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "投标清单", DataModel<Model>.Current.清单信息.原投标清单数据库名称.ToSafeString());

                // The old previous database is deleted and its name cleared before the new import
                // starts. After this, only the database current at this moment can be restored on
                // failure.
                if (!string.IsNullOrEmpty(DataModel<Model>.Current.清单信息.原投标清单数据库名称) && File.Exists(dbPath))
                {
                    DocumentHelper.FileDelete(dbPath);
                    DataModel<Model>.Current.清单信息.原投标清单数据库名称 = "";
                }
                ServiceManager.LoggerFacade.Error("*******************Start 投标清单耗时统计****************", null);
                // The work inside the lambda reaches UI state through
                // Application.Current.Dispatcher.Invoke for opening the document, setting nav bar
                // flags and showing the failure warning.
                var pt = new ProgressBarTasker("导入文件", 10) { ConsumingTime = 200 };
                pt.RunAync(() =>
                {
                    // Stays null until the new copy's path is known, and is set back to null once
                    // the PDF succeeds. The catch block reads it to decide whether there is
                    // anything to undo.
                    string newDBPath = null;
                    try
                    {
                        // Only files that DocumentHelper.IsType accepts as 投标清单 are processed; any
                        // other file throws and reaches the catch below.
                        if (DocumentHelper.IsType(fileName, FileExt.投标清单))
                        {
                            var import = new XmlImportService();

                            // 1. 先xsd检查
                            var path = Path.Combine(Path.GetDirectoryName(清单NavBar.FilePath), Path.GetFileNameWithoutExtension(清单NavBar.FilePath));


                            // path is FilePath without its extension, so the siblings it uses are
                            // path + ".xsd", "Config.xml", ".db" and "模板.xml". For FilePath
                            // "C:\w\A.pdf" these are C:\w\A.xsd, C:\w\AConfig.xml, C:\w\A.db and
                            // C:\w\A模板.xml.
                            var xsdPath = path + ".xsd";
                            var xmlConfigPath = path + "Config.xml";
                            var info = "";

                            // CheckXmlValidate fills info through ref. A non-empty reason is
                            // appended to the fixed message. Returning here leaves the model's
                            // database names unchanged.
                            if (!import.CheckXmlValidate(fileName, xsdPath, ref info))
                            {
                                if (string.IsNullOrEmpty(info))
                                    info = "接口校验不通过，请修改数据后重新导入文件！";
                                else
                                    info = "接口校验不通过，请修改数据后重新导入文件！原因：" + info;
                                GMessageHelper.ShowFailInfo(info);
                                return;
                            }
                            ServiceManager.LoggerFacade.Error("1.先进行xsd检查,耗时：" + sw.Elapsed, null);

                            sw.Reset();
                            sw.Start();

                            //拷贝模板的db文件为要进行的db文件。
                            var templateDB = path + ".db";
                            // The copy gets a fresh GUID name in FilePath's folder, so the
                            // template .db itself is never written. Copy overwrites any file of
                            // that name.
                            var newDBId = GuidHelper.GetGuidN();
                            newDBPath = Path.GetDirectoryName(清单NavBar.FilePath) + @"\" + newDBId + ".db";

                            File.Copy(templateDB, newDBPath, true);
                            // From here on templateDB names the copy, and every later step writes
                            // to the copy instead of the template.
                            templateDB = newDBPath;

                            // The current database name is kept as the "original" so that a failed
                            // import can restore it. The earlier original was deleted before the
                            // import started, so at most one previous database is kept.
                            DataModel<Model>.Current.清单信息.原投标清单数据库名称 = DataModel<Model>.Current.清单信息.投标清单数据库名称;
                            // Only the file name is stored in the model, not the full path.
                            DataModel<Model>.Current.清单信息.投标清单数据库名称 = Path.GetFileName(templateDB);

                            ServiceManager.LoggerFacade.Error("2.入库前处理,耗时：" + sw.Elapsed, null);

                            sw.Reset();
                            sw.Start();

                            var templateXmlPath = path + "模板.xml";
                            //3.入库
                            import.Import(fileName, xmlConfigPath, templateDB);
                            ServiceManager.LoggerFacade.Error(String.Format("3.抽取xml到数据库到数据库,耗时：{0}", sw.Elapsed), null);

                            sw.Reset();
                            sw.Start();

                            var htmlPath = Path.Combine(Path.GetDirectoryName(清单NavBar.FilePath), "错误模版.html");
                            // The check report is written as 检查结果.html in a 清单错误导出 folder under
                            // the application base directory, which is created if missing. The
                            // 错误模版.html beside FilePath is passed as its template.
                            var savepath = AppDomain.CurrentDomain.BaseDirectory + @"清单错误导出\";
                            if (!Directory.Exists(savepath))
                                Directory.CreateDirectory(savepath);

                            var savehtml = savepath + "检查结果.html";

                            // 招标清单.db beside FilePath is passed to BQCheckHelper together with the
                            // newly filled database.
                            var bqdb = Path.Combine(Path.GetDirectoryName(清单NavBar.FilePath), "招标清单.db");

                            var helper = new BQCheckHelper(bqdb, templateDB, htmlPath, savehtml);
                            //数据检查
                            if (!helper.ImportTBDataCheck())
                            {
                                // A failed rule check puts the previous database name back and
                                // deletes the new copy. The model then points at the data it used
                                // before this import, which is no longer an "original" to delete.
                                DataModel<Model>.Current.清单信息.投标清单数据库名称 = DataModel<Model>.Current.清单信息.原投标清单数据库名称;
                                DataModel<Model>.Current.清单信息.原投标清单数据库名称 = "";
                                ServiceManager.LoggerFacade.Error("清单检查不通过，请仔细核对！", null);
                                GMessageHelper.ShowFailInfo("清单检查不通过，请仔细核对！");
                                // The name was restored on the line above, so returning here does
                                // not reach the catch block's undo.
                                GFileHelper.FileDelete(templateDB, 5);
                                return;
                            }
                            ServiceManager.LoggerFacade.Error(String.Format("4.清单数据校验检查,耗时：{0}", sw.Elapsed), null);

                            sw.Reset();
                            sw.Start();

                            //5.转换成PDF
                            if (!ChangeToPDF(import, templateDB, templateXmlPath))
                            {
                                // Throwing sends control to the catch block. newDBPath is still
                                // set and the model still names the copy, so the switch is undone
                                // there.
                                throw new Exception("清单转换PDF失败");
                            }
                            // The new database is in use from here on and is no longer undone.
                            newDBPath = null;
                            ServiceManager.LoggerFacade.Error("5.转换成PDF,耗时：" + sw.Elapsed, null);

                            sw.Reset();
                            sw.Start();

                            // The _BAK fields take the current 标段名称 and 标段编号 from 投标信息 once the
                            // import has been accepted.
                            DataModel<Model>.Current.RaiseFileChanged();
                            DataModel<Model>.Current.清单信息.项目名称_BAK = DataModel<Model>.Current.投标信息.标段名称;
                            DataModel<Model>.Current.清单信息.项目编号_BAK = DataModel<Model>.Current.投标信息.标段编号;

                            //将原文件另存
                            var xlsxPath = path + 清单NavBar.BQItemEntity.ImportFileExt.Remove(0, 1);
                            // The imported file is saved beside FilePath with ImportFileExt minus
                            // its first character as extension; "*.xml" with path C:\w\A gives
                            // C:\w\A.xml.
                            DocumentHelper.FileCopy(fileName, xlsxPath);
                            if (File.Exists(xlsxPath))
                            {
                                try
                                {
                                    FileInfo fileInfo = new FileInfo(xlsxPath);
                                    // Clears a read-only flag carried over by the copy. Any error
                                    // while doing so is ignored and does not fail the import.
                                    if (fileInfo.IsReadOnly)
                                    {
                                        fileInfo.IsReadOnly = false;
                                        fileInfo.Attributes = FileAttributes.Normal;
                                    }
                                }
                                catch
                                {

                                }
                            }

                            Thread.Sleep(300);
                            // Invoke blocks this task until the UI updates finish, so the
                            // end-of-import log entry follows them.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                清单NavBar.OpenDocument();

                                清单NavBar.CanImport = true;
                                清单NavBar.IsImportSuccess = true;
                                清单NavBar.ReImportVisibility = "Visible";
                                清单NavBar.ReImportTitle = "重新导入清单";
                                // A fresh import marks the data as not yet converted.
                                DataModel<Model>.Current.是否已转换 = false;
                            });

                            ServiceManager.LoggerFacade.Error("*******************6.结束 投标清单耗时统计 ****************" + sw.Elapsed, null);
                        }
                        else
                        {
                            throw new Exception(string.Format("不支持的文件类型[{0}]", Path.GetExtension(fileName)));
                        }
                    }
                    catch (Exception exception)
                    {
                        // A failure after the switch to the new database puts the previous one
                        // back and deletes the new copy, as a failed rule check does.
                        if (newDBPath != null && DataModel<Model>.Current.清单信息.投标清单数据库名称 == Path.GetFileName(newDBPath))
                        {
                            DataModel<Model>.Current.清单信息.投标清单数据库名称 = DataModel<Model>.Current.清单信息.原投标清单数据库名称;
                            DataModel<Model>.Current.清单信息.原投标清单数据库名称 = "";
                            GFileHelper.FileDelete(newDBPath, 5);
                        }
                        //文件解析异常
                        ServiceManager.LoggerFacade.Error(exception);
                        // The warning is marshalled to the UI thread because this catch runs
                        // inside the progress task.
                        Application.Current.Dispatcher.Invoke(() => { GMessageHelper.ShowWarningInfo("导入失败，原因：" + exception.Message); });
                    }

                }, false);
            }
            catch (Exception ex)
            {
                // Covers failures before the task starts, such as the dialog or deleting the old
                // previous database; failures inside the task are handled by the inner catch.
                ServiceManager.LoggerFacade.Error(ex);
                GMessageHelper.ShowWarningInfo("导入文件失败，原因：" + ex.Message);
            }
        }

        /// <summary>
        /// 同步投标人信息
        /// </summary>
        public void SynInfo(XmlImportService import, string dbPath)
        {
            // Only the 投标清单/工程量清单 item copies bidder data into the model; other items leave it
            // unchanged.
            if (清单NavBar.BQItemEntity.类型 == "投标清单" && 清单NavBar.BQItemEntity.名称 == "工程量清单")
            {
                var table = import.InitDataBySql(dbPath, "select * from 投标信息");
                // Fields are copied only when 投标信息 has exactly one row; zero or several rows leave
                // them as they were.
                if (table.Rows.Count == 1)
                {
                    var row = table.Rows[0];
                    DataModel<Model>.Current.清单信息.清单投标人 = row["投标人"].ToString();
                    // The stored value is parsed by Convert.ToDateTime and reformatted as
                    // "yyyy年MM月dd日".
                    DataModel<Model>.Current.清单信息.清单封面编制日期 = Convert.ToDateTime(row["编制日期"]).ToString("yyyy年MM月dd日");
                    DataModel<Model>.Current.清单信息.清单招标人名称 = row["招标人"].ToString();
                    DataModel<Model>.Current.清单信息.投标总价 = row["投标总价"].ToString();
                    // The total price is also written into the 开标一览表 entry whose 列名称 is "投标总价（元）".
                    DataModel<Model>.Current.开标一览表.FirstOrDefault(p => p.列名称 == "投标总价（元）").列内容 = row["投标总价"].ToString();
                    DataModel<Model>.Current.清单信息.投标人法定代表人或其授权人 = row["投标人法定代表人或其授权人"].ToString();
                    DataModel<Model>.Current.清单信息.投标编制人 = row["编制人"].ToString();
                }

                table = import.InitDataBySql(dbPath, "select * from 标段结构");
                // With several 标段结构 rows, the first one's 名称 is used.
                if (table.Rows.Count >= 1)
                {
                    var row = table.Rows[0];
                    DataModel<Model>.Current.清单信息.清单标段名称 = row["名称"].ToString();
                }

            }
        }

        /// <summary>
        /// 转换成PDF
        /// </summary>
        /// <param name="import"></param>
        /// <param name="dbPath"></param>
        /// <param name="reportPath"></param>
        /// <returns></returns>
        private bool ChangeToPDF(XmlImportService import, string dbPath, string reportPath)
        {
            var sw = Stopwatch.StartNew();
            // Bidder data is copied into the model before the cache tables and the report are
            // built.
            SynInfo(import, dbPath);
            ServiceManager.LoggerFacade.Error("5.1 同步清单中的信息，耗时:" + sw.Elapsed, null);

            sw.Reset();
            sw.Start();

            //缓存数据
            Task.Run(() =>
            {
                // Runs on a pool thread while this thread waits. An exception from GenerateData
                // comes back out of Wait and fails the import.
                GenerateData(import, dbPath);
            }).Wait();

            ServiceManager.LoggerFacade.Error("5.2 执行前创建表缓存数据，耗时: " + sw.Elapsed, null);

            sw.Reset();
            sw.Start();

            // PreProcess takes the 模板.xml report template and the filled database with the "XML"
            // mode, and its result is what CreatePDF renders.
            var previewor = new ReportPreProcessor();
            var dic = new Dictionary<String, String>();
            IParameter xmlParameter = new Parameter();
            //获取转换后的模板
            var xlsReport = previewor.PreProcess(reportPath, dbPath, dic, "XML");
            //处理模板
            var reportGenerator = new ReportController();

            // The PDF is written to the navigation bar's FilePath. If this returns false, the
            // import is undone and reported as failed.
            return reportGenerator.CreatePDF(xlsReport, 清单NavBar.FilePath);
        }

        /// <summary>
        /// 创建缓存表
        /// </summary>
        /// <param name="import"></param>
        /// <param name="dbPath"></param>
        private void GenerateData(XmlImportService import, String dbPath)
        {
            // Each V_ view is copied into a tmp table of the same stem, with an index on its ID
            // column. Dropping first lets the script run again on a database that already has
            // these tables. The whole script is sent in one ExecuteNonQuery call.
            var sql = @"

drop table if exists tmp单项工程汇总表;
CREATE TABLE tmp单项工程汇总表 AS SELECT * FROM V_单项工程汇总表;
CREATE INDEX '单项工程汇总表单项工程ID' ON 'tmp单项工程汇总表'( '单项工程ID' COLLATE BINARY ASC);


drop table if exists tmp分部分项清单与单价措施清单金额汇总;
CREATE TABLE tmp分部分项清单与单价措施清单金额汇总 AS SELECT * FROM V_分部分项清单与单价措施清单金额汇总;
CREATE INDEX '分部分项清单与单价措施清单单位工程ID' ON 'tmp分部分项清单与单价措施清单金额汇总'( '单位工程ID' COLLATE BINARY ASC);

 
drop table if exists tmp分部分项清单综合单价组成明细;
CREATE TABLE tmp分部分项清单综合单价组成明细 AS SELECT * FROM V_分部分项清单综合单价组成明细;
CREATE INDEX '分部分项清单综合单价组成明细清单ID' ON 'tmp分部分项清单综合单价组成明细' ('分部分项清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp分部分项清单综合单价组成明细小计;
CREATE TABLE tmp分部分项清单综合单价组成明细小计 AS SELECT * FROM V_分部分项清单综合单价组成明细小计;
CREATE INDEX '分部分项清单综合单价组成明细小计清单ID' ON 'tmp分部分项清单综合单价组成明细小计' ('分部分项清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp分部分项清单材料费明细;
CREATE TABLE tmp分部分项清单材料费明细 AS SELECT * FROM V_分部分项清单材料费明细;
CREATE INDEX '分部分项清单材料费明细单位工程ID' ON 'tmp分部分项清单材料费明细' ('单位工程ID' COLLATE BINARY ASC);
CREATE INDEX '分部分项清单材料费明细分部分项清单ID' ON 'tmp分部分项清单材料费明细' ('分部分项清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp分部分项清单材料费明细合并行条数;
CREATE TABLE tmp分部分项清单材料费明细合并行条数 AS SELECT * FROM V_分部分项清单材料费明细合并行条数;
CREATE INDEX '分部分项清单材料费明细合并行条数分部分项清单ID' ON 'tmp分部分项清单材料费明细合并行条数' ('分部分项清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp分部分项清单其他材料费合价小计;
CREATE TABLE tmp分部分项清单其他材料费合价小计 AS SELECT * FROM V_分部分项清单其他材料费合价小计;
CREATE INDEX '分部分项清单其他材料费合价小计清单ID' ON 'tmp分部分项清单其他材料费合价小计' ('分部分项清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp分部分项清单材料费小计;
CREATE TABLE tmp分部分项清单材料费小计 AS SELECT * FROM V_分部分项清单材料费小计;
CREATE INDEX '分部分项清单材料费小计清单ID' ON 'tmp分部分项清单材料费小计' ('分部分项清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp单价措施清单综合单价组成明细;
CREATE TABLE tmp单价措施清单综合单价组成明细 AS SELECT * FROM V_单价措施清单综合单价组成明细;
CREATE INDEX '单价措施清单综合单价组成明细清单ID' ON 'tmp单价措施清单综合单价组成明细' ('单价措施清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp单价措施清单综合单价组成明细小计;
CREATE TABLE tmp单价措施清单综合单价组成明细小计 AS SELECT * FROM V_单价措施清单综合单价组成明细小计;
CREATE INDEX '单价措施清单综合单价组成明细小计清单ID' ON 'tmp单价措施清单综合单价组成明细小计' ('单价措施清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp单价措施清单材料费明细;
CREATE TABLE tmp单价措施清单材料费明细 AS SELECT * FROM V_单价措施清单材料费明细;
CREATE INDEX '单价措施清单材料费明细单位工程ID' ON 'tmp单价措施清单材料费明细' ('单位工程ID' COLLATE BINARY ASC);
CREATE INDEX '单价措施清单材料费明细单价措施清单ID' ON 'tmp单价措施清单材料费明细' ('单价措施清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp单价措施清单材料费明细合并行条数;
CREATE TABLE tmp单价措施清单材料费明细合并行条数 AS SELECT * FROM V_单价措施清单材料费明细合并行条数;
CREATE INDEX '单价措施清单材料费明细合并行条数单价措施清单ID' ON 'tmp单价措施清单材料费明细合并行条数' ('单价措施清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp单价措施清单其他材料费合价小计;
CREATE TABLE tmp单价措施清单其他材料费合价小计 AS SELECT * FROM V_单价措施清单其他材料费合价小计;
CREATE INDEX '单价措施清单其他材料费合价小计清单ID' ON 'tmp单价措施清单其他材料费合价小计' ('单价措施清单ID' COLLATE BINARY ASC);
 
drop table if exists tmp单价措施清单材料费小计;
CREATE TABLE tmp单价措施清单材料费小计 AS SELECT * FROM V_单价措施清单材料费小计;
CREATE INDEX '单价措施清单材料费小计清单ID' ON 'tmp单价措施清单材料费小计' ('单价措施清单ID' COLLATE BINARY ASC);


drop table if exists tmp暂估材料合价汇总;
CREATE TABLE tmp暂估材料合价汇总 AS SELECT * FROM V_暂估材料合价汇总;
CREATE INDEX '暂估材料合价汇总单位工程ID' ON 'tmp暂估材料合价汇总'( '单位工程ID' COLLATE BINARY ASC);


drop table if exists tmp总价项目进度款支付分解表合价汇总;
CREATE TABLE tmp总价项目进度款支付分解表合价汇总 AS SELECT * FROM V_总价项目进度款支付分解表合价汇总;
CREATE INDEX '总价项目进度款支付分解表合价汇总单位工程ID' ON 'tmp总价项目进度款支付分解表合价汇总'( '单位工程ID' COLLATE BINARY ASC);


drop table if exists tmp总价措施项目清单条数;
CREATE TABLE tmp总价措施项目清单条数 AS SELECT * FROM V_总价措施项目清单条数;
CREATE INDEX '总价措施项目清单条数单位工程ID' ON 'tmp总价措施项目清单条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp其他项目条数;
CREATE TABLE tmp其他项目条数 AS SELECT * FROM V_其他项目条数;
CREATE INDEX '其他项目条数单位工程ID' ON 'tmp其他项目条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp暂列金额条数;
CREATE TABLE tmp暂列金额条数 AS SELECT * FROM V_暂列金额条数;
CREATE INDEX '暂列金额条数单位工程ID' ON 'tmp暂列金额条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp暂估材料条数;
CREATE TABLE tmp暂估材料条数 AS SELECT * FROM V_暂估材料条数;
CREATE INDEX '暂估材料条数单位工程ID' ON 'tmp暂估材料条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp专业工程暂估价条数;
CREATE TABLE tmp专业工程暂估价条数 AS SELECT * FROM V_专业工程暂估价条数;
CREATE INDEX '专业工程暂估价条数单位工程ID' ON 'tmp专业工程暂估价条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp计日工条数;
CREATE TABLE tmp计日工条数 AS SELECT * FROM V_计日工条数;
CREATE INDEX '计日工条数计日工标题ID' ON 'tmp计日工条数'( '计日工标题ID' COLLATE BINARY ASC);

drop table if exists tmp总承包服务费条数;
CREATE TABLE tmp总承包服务费条数 AS SELECT * FROM V_总承包服务费条数;
CREATE INDEX '总承包服务费条数单位工程ID' ON 'tmp总承包服务费条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp规费税金项目计价表条数;
CREATE TABLE tmp规费税金项目计价表条数 AS SELECT * FROM V_规费税金项目计价表条数;
CREATE INDEX '规费税金项目计价表条数单位工程ID' ON 'tmp规费税金项目计价表条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp总价项目进度款支付分解表条数;
CREATE TABLE tmp总价项目进度款支付分解表条数 AS SELECT * FROM V_总价项目进度款支付分解表条数;
CREATE INDEX '总价项目进度款支付分解表条数单位工程ID' ON 'tmp总价项目进度款支付分解表条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp发包人提供材料和工程设备表条数;
CREATE TABLE tmp发包人提供材料和工程设备表条数 AS SELECT * FROM V_发包人提供材料和工程设备表条数;
CREATE INDEX '发包人提供材料和工程设备表条数单位工程ID' ON 'tmp发包人提供材料和工程设备表条数'( '单位工程ID' COLLATE BINARY ASC);

drop table if exists tmp承包人材料造价信息差额调整法信息表条数;
CREATE TABLE tmp承包人材料造价信息差额调整法信息表条数 AS SELECT * FROM V_承包人材料造价信息差额调整法信息表条数;
CREATE INDEX '承包人材料造价信息差额调整法信息表条数单位工程ID' ON 'tmp承包人材料造价信息差额调整法信息表条数'( '单位工程ID' COLLATE BINARY ASC);
 ";

            import.ExecuteNonQuery(dbPath, sql);

        }

        /// <summary>
        /// 导出xml范文
        /// </summary>
        /// <param name="sender"></param>
        private void ExportTemplateHandler(object sender)
        {
            // The template path is FilePath with FileExt.PDF trimmed from its end and FileExt.DOCX
            // appended, so it lives beside the PDF under the same base name.
            try
            {
                //文件路径
                var filePath = 清单NavBar.FilePath.TrimEnd(FileExt.PDF, StringComparison.Ordinal) + FileExt.DOCX;

                //检查是否存在
                if (!File.Exists(filePath))
                    throw new Exception(string.Format("不存在模板文件！"));

                // The save dialog starts on the desktop, offers only .docx and proposes the
                // template's own file name.
                var sfd = new SaveFileDialog();
                sfd.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                sfd.Filter = "范本文件(*.docx)|*.docx";
                sfd.FileName = Path.GetFileNameWithoutExtension(filePath) + FileExt.DOCX;
                if (sfd.ShowDialog() != true) return;

                // The template is copied to the chosen path; any failure here is logged and shown
                // by the catch below.
                DocumentHelper.FileCopy(filePath, sfd.FileName);
                GMessageHelper.Success("文件导出成功");
            }
            catch (Exception exception)
            {
                ServiceManager.LoggerFacade.Error(exception);
                GMessageHelper.ShowWarningInfo("导出失败，原因：" + exception.Message);
            }
        }

        /// <summary>
        /// This page reports zero errors.
        /// </summary>
        public override int SumErrorCount()
        {
            return 0;
        }
    }
}

/*
 * Builds the navigation list for one bill-of-quantities type and handles file imports for its
 * title page and general description. The constructor creates the nav-bar collection and both
 * import commands before InitializeItems walks the shared bid bill. Each matching item becomes a
 * BQNavBar, and the three named front-matter items are also kept in fields that the import
 * handlers rely on. An import runs in a progress-bar task: it validates the chosen file and writes
 * a PDF next to the nav bar's path, then on the UI thread flags the shared model and swaps in a
 * PDF viewer.
 */
using DALMELIO.Framework;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Win32;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    public class BQViewerPageModel : WpfPageModel
    {
        /// <summary>
        /// Backing fields here and below are compared with object.Equals, so assigning the same
        /// instance, or null over null, raises no PropertyChanged.
        /// </summary>
        UserControl _document;
        public UserControl Document
        {
            get { return _document; }
            set
            {
                if (object.Equals(_document, value))
                    return;
                _document = value;
                RaisePropertyChanged("Document");
            }
        }
        TemplateNode _selectedNode;
        public TemplateNode SelectedNode
        {
            get { return _selectedNode; }
            set 
            {
                if (object.Equals(_selectedNode, value))
                    return;
                _selectedNode = value;
                RaisePropertyChanged("SelectedNode");
            }
        }

        string _bqType;
        public string BQType
        {
            get { return _bqType; }
            set
            {
                // String == compares ordinally, so reassigning an equal string, even a different
                // instance, raises nothing.
                if (_bqType == value)
                    return;
                _bqType = value;
                RaisePropertyChanged("BQType");
            }
        }

        /// <summary>
        /// These three are set by InitializeItems for items of this type named 封面, 扉页 or 总说明. If no
        /// such item exists, the field stays null, and an import that uses it throws inside the
        /// handler's outer try, which logs the error and shows a warning.
        /// </summary>
        public BQNavBar 封面NavBar;

        public BQNavBar 扉页NavBar;

        public BQNavBar 总说明NavBar;

        ObservableCollection<BQNavBar> _nodes;
        public ObservableCollection<BQNavBar> Nodes
        {
            get
            {
                return _nodes;
            }
            set
            {
                if (object.Equals(_nodes, value)) return;
                _nodes = value;
                RaisePropertyChanged("Nodes");
            }
        }

        /// <summary>
        /// The initializer reads the current shared model's bid bill once, before the constructor
        /// body runs, so InitializeItems iterates that collection; new hides an inherited member of
        /// the same name.
        /// </summary>
        ObservableCollection<BQItem> _current_bq_items = DataModel<Model>.Current.投标清单;
        public new ObservableCollection<BQItem> 清单
        {
            get
            {
                return _current_bq_items;
            }
            set
            {
                if (object.Equals(_current_bq_items, value))
                    return;
                _current_bq_items = value;
                RaisePropertyChanged("清单");
            }
        }

        public BQViewerPageModel(string type)
        {
            // Order matters: Nodes must exist before InitializeItems adds to it. Both commands
            // must also be created first, because InitializeItems copies them into nav bars;
            // created later, those nav bars would hold null.
            Nodes = new ObservableCollection<BQNavBar>();
            BQType = type;
            ImportFYCommand = new RelayCommand(this.ImportFYFileHandlerExt);
            ImportZSMCommand = new RelayCommand(this.ImportZSMFileHandlerExt);
            InitializeItems();
        }

        /// <summary>
        /// Only items whose 类型 equals BQType become nav bars, and they are added in the bill's
        /// order. For example, with BQType "工程量清单", an item of that type with any name other than
        /// the three front-matter names gets a BQEmpty placeholder with MustImport true, while one
        /// named 扉页 gets the title-page import command.
        /// </summary>
        void InitializeItems()
        {
            foreach (var item in this.清单)
            {
                if (BQType == item.类型)
                {
                    BQNavBar nav = new BQNavBar(item);
                    nav.Title = item.名称;
                    // The three front-matter items share this setup and then differ only in which
                    // field stores them and which import command they get; 封面 gets no
                    // ReImportCommand.
                    if (item.名称 == "封面" || item.名称 == "扉页" || item.名称 == "总说明")
                    {
                        nav.CanImport = true;
                        item.FilePath = item.FilePath;
                        if (DocumentHelper.IsType(item.FilePath, FileExt.PDF))
                        {
                        }
                        else
                        {
                            // Non-PDF front-matter items get a 封面PageModel, whose properties read
                            // straight from the shared model; PDF-typed paths leave PageModel
                            // unset here.
                            nav.PageModel = new 封面PageModel();
                        }

                        // IsImportSuccess is read from the freshly built nav bar, so the title
                        // reflects its state at construction: a 扉页 not yet imported yields "导入扉页",
                        // and an imported one yields "重新导入扉页".
                        if(nav.IsImportSuccess)
                            nav.ReImportTitle = "重新导入"+ item.名称;
                        else
                            nav.ReImportTitle = "导入"+ item.名称;
                        // Visibility is held as a string value for binding and is chosen from the
                        // item's 是否需要导入 flag.
                        nav.ReImportVisibility = item.是否需要导入 ? "Visible" : "Collapsed";
                        if (item.名称 == "封面")
                        {
                            封面NavBar = nav;
                        }
                        else if(item.名称 == "扉页")
                        {
                            nav.ReImportCommand = this.ImportFYCommand;
                            扉页NavBar = nav;
                        }
                        else if(item.名称 == "总说明")
                        {
                            nav.ReImportCommand = this.ImportZSMCommand;
                            总说明NavBar = nav;
                        }

                    }
                    else
                    {
                        nav.CanImport = true;
                        item.FilePath = item.FilePath;
                        // Only items matching BQType reach this point, so this is true exactly
                        // when BQType is "工程量清单".
                        nav.MustImport = item.类型 == "工程量清单";
                        nav.ReImportTitle = nav.IsImportSuccess ? "重新导入清单" : "导入清单";
                        // Other items show a BQEmpty placeholder named after the item, whose page
                        // model receives the nav bar.
                        nav.Content = new BQEmpty() { Name = item.名称, DataContext = new BQEmptyPageModel(nav) };
                    }

                    Nodes.Add(nav);
                }
            }
        }

        #region  导入命令
        RelayCommand importFycommand;
        /// <summary>
        /// 导入命令
        /// </summary>
        public RelayCommand ImportFYCommand
        {
            get { return this.importFycommand; }
            set
            {
                if (object.Equals(this.importFycommand, value))
                    return;
                this.importFycommand = value;
                this.RaisePropertyChanged("ImportFYCommand");
            }
        }

        RelayCommand importZsmCommand;
        /// <summary>
        /// 导入命令
        /// </summary>
        public RelayCommand ImportZSMCommand
        {
            get { return this.importZsmCommand; }
            set
            {
                if (object.Equals(this.importZsmCommand, value))
                    return;
                this.importZsmCommand = value;
                this.RaisePropertyChanged("ImportZSMCommand");
            }
        }
        #endregion

        #region  扉页导入功能

        /// <summary>
        /// Imports the title page. The dialog filter repeats the entity's ImportFileExt as both
        /// label and pattern, and cancelling returns before any task starts. Errors from the dialog
        /// or task setup are caught by the outer try, while errors inside the task are caught by
        /// the inner one.
        /// </summary>
        private void ImportFYFileHandlerExt(object sender)
        {

            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = string.Format("文件({0})|{0}", 扉页NavBar.BQItemEntity.ImportFileExt);
                if (dlg.ShowDialog() != true)
                    return;
                string sourceFile = dlg.FileName;

                // PDF sources get a smaller ConsumingTime than Word or image sources; the test is
                // an exact string match on Path.GetExtension's result.
                ProgressBarTasker pbar = new ProgressBarTasker("导入文件", 10) { ConsumingTime = Path.GetExtension(sourceFile) == FileExt.PDF ? 3 : 10 };
                pbar.StartAsync(() =>
                {

                    try
                    {
                        pbar.Percent = 20;

                        // IsType receives the two Word extensions joined by '|'. Word input is
                        // checked with IsWord and converted to a PDF at the nav bar's path with a
                        // .pdf extension. The original is then copied beside it with a .docx
                        // extension, even when the source is .doc.
                        if (DocumentHelper.IsType(sourceFile, FileExt.DOCX + "|" + FileExt.DOC))
                        {
                            if (!DocumentHelper.IsWord(sourceFile))
                                throw new Exception("文件被其他软件占用或者不是有效的doc、docx格式！");
                            WordHelper.WordSaveToPDF(sourceFile, Path.ChangeExtension(扉页NavBar.FilePath, FileExt.PDF), true);
                            DocumentHelper.FileCopy(sourceFile, Path.ChangeExtension(扉页NavBar.FilePath, FileExt.DOCX));

                            pbar.Percent = 90;

                            DataModel<Model>.Current.RaiseFileChanged();

                            // The nav bar's Content becomes a new PDF viewer element, so these
                            // updates run synchronously on the application dispatcher; the task
                            // waits for them before setting 100.
                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                // Every successful import marks this part as imported and resets
                                // 投标清单是否已转换 to false.
                                DataModel<Model>.Current.清单信息.投标清单扉页是否已导入 = true;
                                DataModel<Model>.Current.清单信息.投标清单是否已转换 = false;

                                // The entity's path is switched to the .pdf extension before the
                                // viewer opens. The nav bar is left importable, with a re-import
                                // title such as "重新导入扉页".
                                扉页NavBar.BQItemEntity.FilePath = Path.ChangeExtension(扉页NavBar.BQItemEntity.FilePath, FileExt.PDF);
                                扉页NavBar.Content = DocumentHelper.OpenPDF(扉页NavBar.FilePath, true, true, 扉页NavBar.BQItemEntity.名称);
                                扉页NavBar.CanImport = true;
                                扉页NavBar.IsImportSuccess = true;
                                扉页NavBar.ReImportVisibility = "Visible";
                                扉页NavBar.ReImportTitle = "重新导入" + 扉页NavBar.BQItemEntity.名称;
                            });

                            pbar.Percent = 100;
                        }
                        else if (DocumentHelper.IsType(sourceFile, FileExt.PDF))
                        {
                            // A PDF source is validated and then copied as-is to the .pdf path;
                            // the UI update that follows is the same as in the Word branch.
                            if (!PDFHelper.IsPDF(sourceFile))
                                throw new Exception("不是有效的PDF文件！");
                            DocumentHelper.FileCopy(sourceFile, Path.ChangeExtension(扉页NavBar.FilePath, FileExt.PDF));

                            pbar.Percent = 90;

                            DataModel<Model>.Current.RaiseFileChanged();

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                DataModel<Model>.Current.清单信息.投标清单扉页是否已导入 = true;
                                DataModel<Model>.Current.清单信息.投标清单是否已转换 = false;

                                扉页NavBar.BQItemEntity.FilePath = Path.ChangeExtension(扉页NavBar.BQItemEntity.FilePath, FileExt.PDF);
                                扉页NavBar.Content = DocumentHelper.OpenPDF(扉页NavBar.FilePath, true, true, 扉页NavBar.BQItemEntity.名称);
                                扉页NavBar.CanImport = true;
                                扉页NavBar.IsImportSuccess = true;
                                扉页NavBar.ReImportVisibility = "Visible";
                                扉页NavBar.ReImportTitle = "重新导入" + 扉页NavBar.BQItemEntity.名称;
                            });

                            pbar.Percent = 100;
                        }
                        else if (DocumentHelper.IsType(sourceFile, FileExt.Img))
                        {
                            // Images are inserted into a PDF at the target path. Any failure in
                            // this block, including one in the dispatched UI update, is replaced
                            // by a single corrupt-or-unrecognised-image message, so the original
                            // exception is neither shown nor logged.
                            try
                            {
                                PDFHelperOfIText7.InsertImgToPdf(sourceFile, Path.ChangeExtension(扉页NavBar.FilePath, FileExt.PDF));

                                pbar.Percent = 90;

                                DataModel<Model>.Current.RaiseFileChanged();

                                Application.Current.Dispatcher.Invoke(() =>
                                {
                                    DataModel<Model>.Current.清单信息.投标清单扉页是否已导入 = true;
                                    DataModel<Model>.Current.清单信息.投标清单是否已转换 = false;

                                    扉页NavBar.BQItemEntity.FilePath = Path.ChangeExtension(扉页NavBar.BQItemEntity.FilePath, FileExt.PDF);
                                    扉页NavBar.Content = DocumentHelper.OpenPDF(扉页NavBar.FilePath, true, true, 扉页NavBar.BQItemEntity.名称);
                                    扉页NavBar.CanImport = true;
                                    扉页NavBar.IsImportSuccess = true;
                                    扉页NavBar.ReImportVisibility = "Visible";
                                    扉页NavBar.ReImportTitle = "重新导入" + 扉页NavBar.BQItemEntity.名称;
                                });

                                pbar.Percent = 100;
                            }
                            catch (Exception)
                            {
                                throw new Exception("图片已损坏或者格式无法识别！");
                            }
                        }
                        else
                        {
                            // Any other extension fails; for example, choosing a.xlsx reports
                            // 不支持的文件类型[.xlsx].
                            throw new Exception(string.Format("不支持的文件类型[{0}]", Path.GetExtension(sourceFile)));
                        }

                    }
                    catch (Exception ex)
                    {
                        // Failures inside the task are logged here, and the warning is shown
                        // through the dispatcher; they do not reach the outer catch.
                        ServiceManager.LoggerFacade.Error(ex);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            GMessageHelper.ShowWarningInfo("导入失败，原因：" + ex.Message);
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                ServiceManager.LoggerFacade.Error(ex);
                GMessageHelper.ShowWarningInfo("导入文件失败，原因：" + ex.Message);
            }
        }

        #endregion

        #region  总说明导入功能
        /// <summary>
        /// Imports the general description the same way as the title page, but sets 投标清单总说明是否已导入
        /// instead. It has no image branch, so an image file falls through to the unsupported-type
        /// error; for example, b.png gives 不支持的文件类型[.png].
        /// </summary>
        private void ImportZSMFileHandlerExt(object sender)
        {

            try
            {
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = string.Format("文件({0})|{0}", 总说明NavBar.BQItemEntity.ImportFileExt);
                if (dlg.ShowDialog() != true)
                    return;
                string sourceFile = dlg.FileName;

                ProgressBarTasker pbar = new ProgressBarTasker("导入文件", 10) { ConsumingTime = Path.GetExtension(sourceFile) == FileExt.PDF ? 3 : 10 };
                pbar.StartAsync(() =>
                {
                    try
                    {
                        pbar.Percent = 20;
                        if (DocumentHelper.IsType(sourceFile, FileExt.DOCX + "|" + FileExt.DOC))
                        {
                            if (!DocumentHelper.IsWord(sourceFile))
                                throw new Exception("文件被其他软件占用或者不是有效的doc、docx格式！");
                            WordHelper.WordSaveToPDF(sourceFile, Path.ChangeExtension(总说明NavBar.FilePath, FileExt.PDF), true);
                            DocumentHelper.FileCopy(sourceFile, Path.ChangeExtension(总说明NavBar.FilePath, FileExt.DOCX));

                            pbar.Percent = 90;

                            DataModel<Model>.Current.RaiseFileChanged();

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                DataModel<Model>.Current.清单信息.投标清单总说明是否已导入 = true;
                                DataModel<Model>.Current.清单信息.投标清单是否已转换 = false;

                                总说明NavBar.BQItemEntity.FilePath = Path.ChangeExtension(总说明NavBar.BQItemEntity.FilePath, FileExt.PDF);
                                总说明NavBar.Content = DocumentHelper.OpenPDF(总说明NavBar.FilePath, true, true, 总说明NavBar.BQItemEntity.名称);
                                总说明NavBar.CanImport = true;
                                总说明NavBar.IsImportSuccess = true;
                                总说明NavBar.ReImportVisibility = "Visible";
                                总说明NavBar.ReImportTitle = "重新导入" + 总说明NavBar.BQItemEntity.名称;
                            });

                            pbar.Percent = 100;
                        }
                        else if (DocumentHelper.IsType(sourceFile, FileExt.PDF))
                        {
                            if (!PDFHelper.IsPDF(sourceFile))
                                throw new Exception("不是有效的PDF文件！");
                            DocumentHelper.FileCopy(sourceFile, Path.ChangeExtension(总说明NavBar.FilePath, FileExt.PDF));

                            pbar.Percent = 90;

                            DataModel<Model>.Current.RaiseFileChanged();

                            Application.Current.Dispatcher.Invoke(() =>
                            {
                                DataModel<Model>.Current.清单信息.投标清单总说明是否已导入 = true;
                                DataModel<Model>.Current.清单信息.投标清单是否已转换 = false;

                                总说明NavBar.BQItemEntity.FilePath = Path.ChangeExtension(总说明NavBar.BQItemEntity.FilePath, FileExt.PDF);
                                总说明NavBar.Content = DocumentHelper.OpenPDF(总说明NavBar.FilePath, true, true, 总说明NavBar.BQItemEntity.名称);
                                总说明NavBar.CanImport = true;
                                总说明NavBar.IsImportSuccess = true;
                                总说明NavBar.ReImportVisibility = "Visible";
                                总说明NavBar.ReImportTitle = "重新导入" + 总说明NavBar.BQItemEntity.名称;
                            });

                            pbar.Percent = 100;
                        }
                        else
                        {
                            throw new Exception(string.Format("不支持的文件类型[{0}]", Path.GetExtension(sourceFile)));
                        }

                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LoggerFacade.Error(ex);
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            GMessageHelper.ShowWarningInfo("导入失败，原因：" + ex.Message);
                        }));
                    }
                });
            }
            catch (Exception ex)
            {
                ServiceManager.LoggerFacade.Error(ex);
                GMessageHelper.ShowWarningInfo("导入文件失败，原因：" + ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Adds up each nav bar's own SumErrorCount. A total of exactly 2 is reported as 1, and
        /// every other total is returned unchanged, so 0 stays 0 and 3 stays 3.
        /// </summary>
        public override int SumErrorCount()
        {
            int sum = 0;
            foreach (var item in Nodes)
            {
                sum += item.SumErrorCount();
            }
            //模板的封面，扉页，总说明统计清单时
            if(sum == 2)
            {
                sum--;
            }
            return sum;
        }
    }

}

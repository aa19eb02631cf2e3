/*
 * Wraps one BQItem as a bindable navigation entry: most properties read and write straight through
 * to the item and raise change notifications so a view can update. Documentclear resets the entry
 * to an empty placeholder view with fresh import flags. OpenDocument loads the item's file, found
 * under the solution work directory, into Content as an HTML or PDF view. ValidateExpr and
 * SumErrorCount both use FilePath and MustImport to decide whether a missing file counts as an
 * error. The constructor's item must be set before any of these members are used, since nearly all
 * of them dereference it.
 */
using DALMELIO.Framework;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    public class BQNavBar : PageModelBase
    {
        /// <summary>
        /// Backing store for Title, IsImportSuccess, FilePath and CanImport; the constructor stores
        /// whatever it receives without a null check, so a null item makes those members throw.
        /// </summary>
        public BQItem BQItemEntity;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        bool m_IsCurrentSelect;

        /// <summary>
        /// Passed to DocumentHelper.OpenHtml when an HTML file is opened, and its errors are added
        /// in SumErrorCount when it is not null.
        /// </summary>
        public HtmlPageModel PageModel;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        System.Windows.Controls.UserControl m_UserControl;

        bool _canImport;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        object m_Props;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_ReImportTitle;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        RelayCommand m_ReImportCommand;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        RelayCommand m_ReImportXMLCommand;

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        RelayCommand m_ExportCommand;
        public bool _RefreshVisible = false;

        /// <summary>
        /// Holds a visibility name as text rather than an enum value, and starts collapsed.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        string m_ReImportVisibility = "Collapsed";
        public BQNavBar(BQItem bq) 
        {
            this.BQItemEntity = bq;
        }
        public void Documentclear()
        {
            // The name is assigned back to itself, so the Title setter's ordinal equality check
            // returns early and no Title change is raised here.
            Title = BQItemEntity.名称;
            MustImport = true;
            // Only type "控制价清单" together with name "投标清单" makes import optional; Documentclear
            // sets MustImport true for every other item.
            if (BQItemEntity.类型 == "控制价清单" && BQItemEntity.名称 == "投标清单")
            {
                MustImport = false;
            }
            ReImportTitle = "重新导入" + BQItemEntity.名称;
            CanImport = true;
            // The placeholder view gets a page model built from this entry, which gives it a way
            // back to these flags and commands.
            Content = new BQEmpty() { Name = BQItemEntity.名称, DataContext = new BQEmptyPageModel(this) };
        }
        /// <summary>
        /// 标题
        /// </summary>
        public string Title
        {
            get { return BQItemEntity.名称; }
            set
            {
                if (string.Equals(Title, value, StringComparison.Ordinal))
                    return;
                BQItemEntity.名称 = value;
                RaisePropertyChanged("Title");
            }
        }
        /// <summary>
        /// 清单文件路径
        /// </summary>
        public string FilePath
        {
            get
            {
                // Recomputed on every read from the current solution's work directory; with
                // Path.Combine, a rooted item path replaces the directory instead of being
                // appended to it.
                return Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, BQItemEntity.FilePath);
            }
        }
        /// <summary>
        /// 必须导入文档
        /// </summary>
        public bool MustImport
        {
            get
            {
                return m_IsCurrentSelect;
            }
            set
            {
                if (m_IsCurrentSelect == value)
                    return;
                m_IsCurrentSelect = value;
                RaisePropertyChanged("MustImport");
            }
        }

        public bool 导出模板可见性 { get { return BQItemEntity.IsExported; } }
        /// <summary>
        /// 清单导入结果
        /// </summary>
        public bool IsImportSuccess
        {
            get { return BQItemEntity.IsImported; }
            set
            {
                if (IsImportSuccess == value)
                    return;
                BQItemEntity.IsImported = value;
                RaisePropertyChanged("IsImportSuccess");
            }
        }
        /// <summary>
        /// 清单控件
        /// </summary>
        public System.Windows.Controls.UserControl Content
        {
            get { return m_UserControl; }
            set
            {
                if (object.Equals(m_UserControl, value))
                    return;
                m_UserControl = value;
                RaisePropertyChanged("Content");
            }
        }
        /// <summary>
        /// 可执行导入
        /// </summary>
        public bool CanImport
        {
            get
            {
                // Both the item's 是否需要导入 flag and the local flag must be true; the setter only
                // changes the local one.
                return BQItemEntity.是否需要导入 && _canImport;
            }
            set
            {
                if (_canImport == value)
                    return;
                _canImport = value;
                // RefreshVisible reads CanImport, so its change is raised as well whenever the
                // local flag flips.
                RaisePropertyChanged("RefreshVisible");
                RaisePropertyChanged("CanImport");
            }
        }

        public object Props
        {
            get { return m_Props; }
            set
            {
                if (object.Equals(m_Props, value))
                    return;
                m_Props = value;
                RaisePropertyChanged("Props");
            }
        }

        public bool RefreshVisible
        {
            get
            {
                // Refresh is hidden whenever import is not allowed, whatever the stored flag
                // holds.
                if (!CanImport)
                    return false;
                return _RefreshVisible;
            }
            set
            {
                if (_RefreshVisible == value)
                    return;
                _RefreshVisible = value;
                RaisePropertyChanged("RefreshVisible");
            }
        }

        public string ReImportTitle
        {
            get { return m_ReImportTitle; }
            set
            {
                if (string.Equals(m_ReImportTitle, value, StringComparison.Ordinal))
                    return;
                m_ReImportTitle = value;
                RaisePropertyChanged("ReImportTitle");
            }
        }

        public string ReImportXMLTitle
        {
            get
            {
                // The XML file is the item file with its extension swapped. It is checked on each
                // read, so the title moves from the import wording to the re-import wording once
                // that file exists.
                string xmlpath = Path.ChangeExtension(FilePath, FileExt.XML);
                if (!File.Exists(xmlpath))
                {
                    return "导入" + BQItemEntity.名称 + "XML";
                }
                else
                {
                    return "重新导入" + BQItemEntity.名称 + "XML";
                }
            }
            set
            {
                if (string.Equals(ReImportXMLTitle, value, StringComparison.Ordinal))
                    return;
                RaisePropertyChanged("ReImportXMLTitle");
            }
        }

        public void OpenDocument()
        {
            // A missing or empty path returns without doing anything, which leaves Content
            // unchanged.
            if (string.IsNullOrEmpty(FilePath) || !File.Exists(FilePath))
                return;
            // HTML is tested before PDF; any other type throws, so callers need to handle that
            // exception.
            if (DocumentHelper.IsType(FilePath, FileExt.HTML))
            {
                Content = DocumentHelper.OpenHtml(FilePath, PageModel, BQItemEntity.名称);
            }
            else if (DocumentHelper.IsType(FilePath, FileExt.PDF))
            {
                Content = DocumentHelper.OpenPDF(FilePath, true, true, BQItemEntity.名称);
            }
            else
            {
                throw new Exception(string.Format("不支持的文件类型[{0}]", FilePath));
            }
        }
        public RelayCommand ReImportCommand
        {
            get { return m_ReImportCommand; }
            set
            {
                if (object.Equals(m_ReImportCommand, value))
                    return;
                m_ReImportCommand = value;
                RaisePropertyChanged("ReImportCommand");
            }
        }
        public RelayCommand ReImportXMLCommand
        {
            get { return m_ReImportXMLCommand; }
            set
            {
                if (object.Equals(m_ReImportXMLCommand, value))
                    return;
                m_ReImportXMLCommand = value;
                RaisePropertyChanged("ReImportXMLCommand");
            }
        }

        public RelayCommand ExportCommand
        {
            get { return m_ExportCommand; }
            set
            {
                if (object.Equals(m_ExportCommand, value))
                    return;
                m_ExportCommand = value;
                RaisePropertyChanged("ExportCommand");
            }
        }
        /// <summary>
        /// 导入按钮显示
        /// </summary>
        public string ReImportVisibility
        {
            get { return m_ReImportVisibility; }
            set
            {
                if (string.Equals(m_ReImportVisibility, value, StringComparison.Ordinal))
                    return;
                m_ReImportVisibility = value;
                RaisePropertyChanged("ReImportVisibility");
            }
        }
        protected override string ValidateExpr(string columnName)
        {
            if (columnName == "FilePath")
            {
                // A missing file is an error only when import is mandatory; when it is optional,
                // FilePath always validates to an empty string.
                if (MustImport && !File.Exists(FilePath))
                    return "文件不存在";
            }

            return string.Empty;
        }
        public override int SumErrorCount()
        {
            int count = 0;
            if (PageModel != null)
            {
                count += PageModel.SumErrorCount();
            }
            // FilePath is the only column passed for validation here.
            count += SumValidateErrors(new List<string>() { "FilePath" });
            #region 工程量清单特殊处理，以html存在判断有误
            if (Title.Equals("工程量清单"))
            {
                string f = System.IO.Path.ChangeExtension(FilePath, FileExt.投标清单);
                // Worked example: with no PageModel, MustImport true and both files missing,
                // validation gives 1, the increment makes 2 and the decrement leaves 1. With
                // MustImport false, validation gives 0 and the increment leaves 1.
                if (!File.Exists(f) && !File.Exists(FilePath))
                {
                    count++;
                    if (count == 2)//当前工程量清单和投标清单都不存在
                        count--;//不是错误，应允许下一步
                }
            }
            #endregion
            // The total is stored in ErrorCount as well as returned.
            ErrorCount = count;
            return ErrorCount;
        }
    }
}

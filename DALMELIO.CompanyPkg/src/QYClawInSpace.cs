/*
 * Stores and loads per-uid JSON text and refreshes related data, and also holds the browser window
 * and page model for the 企业空间 web page. WebQYKJsObjectAdapter keeps one file per uid under the
 * current solution's work directory. Saving writes the text, parses it as WebQY, and passes the
 * result to G7WebQYK's fill methods before G7QYK.RaiseChanged. QYKBrowserPageModel creates a
 * Browser and loads the given url.
 */
using DALMELIO.Framework;
using DALMELIO.Framework.Controls;
using static DALMELIO.Framework.ServiceManager;
using MahApps.Metro.Controls;
using RestSharp;
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Web;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

namespace DALMELIO.CompanyPkg
{
    class WebQYKJsObjectAdapter
    {
        /// <summary>
        /// Run by closeNativeWindow; if it is left null, closing does nothing.
        /// </summary>
        public Action NativeCloseAction { get; set; }
        public string loadDatasFromNativeDB(string uid)
        {
            // The path is "QY_" plus uid plus ".json", run through ToSafeFileName, inside the 数字空间
            // folder. saveDatasToNativeDB builds the same path, so the two must change together.
            var dbPath = Path.Combine(SlnService.CurrentSln.WorkDir, "数字空间", $"QY_{uid}.json".ToSafeFileName());
            // A missing file returns "[]", an empty JSON array, rather than an error.
            if(!File.Exists(dbPath))
                return "[]";
            return File.ReadAllText(dbPath);
        }

        public void saveDatasToNativeDB(string uid,string value)
        {
            var dbPath = Path.Combine(SlnService.CurrentSln.WorkDir, "数字空间", $"QY_{uid}.json".ToSafeFileName());
            // The folder is created first, because WriteAllText throws when the directory does not
            // exist.
            GFileHelper.DirectoryCreate(Path.GetDirectoryName(dbPath));
            // Any existing file is overwritten. The text is written before it is parsed, so it
            // stays on disk even if deserializing throws.
            File.WriteAllText(dbPath, value);
            
            //更新企业库json
            var webQY = value.DeserializeObject<WebQY>();
            // FillYYZZ runs, then FillQYZZ, and the change is raised only after both.
            G7WebQYK.FillYYZZ(webQY);
            G7WebQYK.FillQYZZ(webQY);
            G7QYK.RaiseChanged();
        }

        /// <summary>
        /// result is ignored; only NativeCloseAction runs.
        /// </summary>
        public void closeNativeWindow(string result)
        {
            NativeCloseAction?.Invoke();
        }
    }

    /// <summary>
    /// DeserializeObject in saveDatasToNativeDB targets this type. checkList holds checkitem
    /// groups, and their children are item entries.
    /// </summary>
    public class WebQY
    {
        public string creditCode { set; get; }
        public string openId { set; get; }
        public List<checkitem> checkList { set; get; }
    }

    public class checkitem
    {
        public string label { set; get; }
        public string type { set; get; }
        public List<item> children { set; get; }
    }

    public class item
    {
        public string id { get; set; }
        public string label { get; set; }
        public string type { get; set; }
        public string credentialType { get; set; }
        public string credentialId { get; set; }
        public string credentialCode { get; set; }
        public string credentialFileType { get; set; }
        public string credentialFileId { get; set; }
        public string meta { get; set; }
        /// <summary>
        /// Unlike checkitem.children, this is a plain string, not a list.
        /// </summary>
        public string children { get; set; }
        public string parent { get; set; }
    }

    /// <summary>
    /// 企业空间web页面
    /// </summary>
    public partial class QYKBrowser : MetroWindow
    {
        public QYKBrowser()
        {
            this.InitializeComponent();
        }
    }

    public class QYKBrowserPageModel : WpfPageModel
    {
        /// <summary>
        /// The Browser starts loading url as soon as the model is created.
        /// </summary>
        public QYKBrowserPageModel(string url,string title)
        {
            Title = title;
            Browser = new Browser();
            Browser.LoadUrl(url);
        }

        private string _Title;
        public string Title
        {
            get { return _Title; }
            set
            {
                // Equal values skip the change notification, and the Browser setter does the same.
                if (string.Equals(_Title, value)) {return;}
                _Title = value;
                RaisePropertyChanged("Title");
            }
        }

        private Browser _Browser;
        public Browser Browser
        {
            get { return _Browser; }
            set
            {
                if (object.Equals(_Browser, value)) {return;}
                _Browser = value;
                RaisePropertyChanged("Browser");
            }
        }

        /// <summary>
        /// Always reports zero errors.
        /// </summary>
        public override int SumErrorCount()
        {
            return 0;
        }
    }
}

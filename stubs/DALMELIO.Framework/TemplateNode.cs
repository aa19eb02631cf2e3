// 替身：框架的标书文档树节点（资格审查、商务、技术文件的模板节点）；不含 WPF 类型。
using System;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;

namespace DALMELIO.Framework
{
    public class TemplateNode : NotifyModel
    {
        /// <summary>
        /// 书签（标题）；转换后的文件为 &lt;BookMark&gt;.pdf
        /// </summary>
        public string BookMark { get; set; }

        public bool IsVisible
        {
            get { return isVisible; }
            set { if (isVisible == value) return; isVisible = value; RaisePropertyChanged("IsVisible"); }
        }
        private bool isVisible;

        public ObservableCollection<TemplateNode> ChildNodes { get; set; } = new ObservableCollection<TemplateNode>();

        /// <summary>
        /// 标题节点：其下的子节点才是文档
        /// </summary>
        public bool MarkNode { get; set; }

        /// <summary>
        /// 模板文件（相对解决方案目录）
        /// </summary>
        public string File { get; set; }

        /// <summary>
        /// 用户导入的文件（相对解决方案目录）
        /// </summary>
        public string UserFile
        {
            get { return userFile; }
            set { if (userFile == value) return; userFile = value; RaisePropertyChanged("UserFile"); }
        }
        private string userFile;

        public bool MustImportUserFile { get; set; }

        public bool CanImporteFile { get; set; }

        /// <summary>
        /// 可导入的文件（对话框筛选，如 *.doc;*.docx;*.pdf）
        /// </summary>
        public string UserFileExt { get; set; }

        public bool Move { get; set; }

        public bool Delete { get; set; }

        public bool IsSelected { get; set; }

        public string 评标点查看地址 { get; set; }

        private static string WorkDir => ServiceManager.SlnService.CurrentSln.WorkDir;

        public bool HasUserFile() => !string.IsNullOrEmpty(UserFile) && System.IO.File.Exists(UserFilePath());

        public string UserFilePath() => Path.Combine(WorkDir, UserFile);

        public string FilePath() => Path.Combine(WorkDir, File ?? "");

        public bool IsHtml() => DocumentHelper.IsType(File ?? "", ".html|.htm");

        /// <summary>
        /// HTML 节点的页面模型：类名为去掉标点的书签加 PageModel（子节点的类名可带“上级_”前缀）；
        /// 没有这样的类时，找去掉序号后标题相同的类（如 十一、投标保证金缴纳证明材料 与 一资格审查资料_七投标保证金缴纳证明材料PageModel）
        /// </summary>
        [XmlIgnore]
        public HtmlPageModel PageModel
        {
            get
            {
                if (pageModel != null || !IsHtml()) return pageModel;
                var name = new string(BookMark.Where(char.IsLetterOrDigit).ToArray()) + "PageModel";
                var types = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); } }).ToList();
                // 先比名称，只有同名的类才载入检查（有的类在 Mono 下载入不了）
                bool IsPage(Type t) => typeof(HtmlPageModel).IsAssignableFrom(t) && !t.IsAbstract;
                var type = types.FirstOrDefault(t => (t.Name == name || t.Name.EndsWith("_" + name)) && IsPage(t))
                    ?? types.FirstOrDefault(t => t.Name.EndsWith("PageModel") && Title(t.Name) == Title(name) && IsPage(t));
                return pageModel = type == null ? null : (HtmlPageModel)Activator.CreateInstance(type);
            }
        }
        private HtmlPageModel pageModel;

        /// <summary>
        /// 类名去掉上级前缀与序号
        /// </summary>
        private static string Title(string name) => name.Substring(name.LastIndexOf('_') + 1).TrimStart("一二三四五六七八九十".ToCharArray());
    }
}

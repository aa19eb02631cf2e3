/*
 * Keeps the solution's enterprise library in a static collection, fills it from certificates
 * ticked on the enterprise-space page, and provides page models bound to its lists. G7WebQYK finds
 * the enterprise by credit code, flattens the matching check-list children and swaps each in as an
 * attachment keyed by 唯一标识; it does not raise Changed, so callers use RaiseChanged. Selection
 * pages share item objects with the library.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DALMELIO.Framework;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    /// 企业库资料列表
    /// </summary>
    public class G7QYKCollection<T> : ObservableCollection<T>
    {
        public G7QYKCollection() { }

        public G7QYKCollection(IEnumerable<T> items) : base(items) { }
    }

    /// <summary>
    /// 当前解决方案的企业库
    /// </summary>
    public static class G7QYK
    {
        public static ObservableCollection<QYK企业> 企业 { get; set; }

        /// <summary>
        /// 企业库内容改变（同步或从企业空间取回资料）后触发，绑定的界面据此刷新
        /// </summary>
        public static event EventHandler Changed;

        /// <summary>
        /// 新解决方案的企业库为空，由同步企业库填入
        /// </summary>
        public static void Init()
        {
            // Assigns a new collection rather than clearing the old one, so anyone holding the
            // previous instance keeps its items.
            企业 = new ObservableCollection<QYK企业>();
        }

        public static void RaiseChanged()
        {
            Changed?.Invoke(null, EventArgs.Empty);
        }
    }

    /// <summary>
    /// 把企业空间网页上勾选的证照填入企业库中统一社会信用代码相同的企业
    /// </summary>
    public static class G7WebQYK
    {
        /// <summary>
        /// 营业执照：进入基本证件，证照编号即营业执照号码
        /// </summary>
        public static void FillYYZZ(WebQY qy)
        {
            // If several children match, each overwrites 营业执照号码, so the last one's code remains.
            Fill(qy, "营业执照", (企业, item) =>
            {
                企业.营业执照号码 = item.credentialCode;
                Replace(企业.基本证件, ToAttachment<QYK附件>(item));
            });
        }

        /// <summary>
        /// 资质证书：进入企业资质
        /// </summary>
        public static void FillQYZZ(WebQY qy)
        {
            Fill(qy, "资质", (企业, item) => Replace(企业.企业资质, ToAttachment<QYK企业资质>(item)));
        }

        private static void Fill(WebQY qy, string label, Action<QYK企业, item> fill)
        {
            var 企业 = G7QYK.企业?.FirstOrDefault(p => p.统一社会信用代码 == qy?.creditCode);
            if (企业 == null) return;
            // A null checkList or children list counts as empty, and a group with a null label is
            // skipped by the == true test.
            foreach (var item in (qy.checkList ?? new List<checkitem>()).Where(c => c.label?.Contains(label) == true).SelectMany(c => c.children ?? new List<item>()))
                fill(企业, item);
        }

        private static T ToAttachment<T>(item item) where T : QYK附件, new()
        {
            return new T { 唯一标识 = item.id, 材料名称 = item.label, 文件类型 = item.credentialFileType, 文件ID = item.credentialFileId, 是否选中 = new g7bool(true) };
        }

        /// <summary>
        /// 同一唯一标识的资料只留最新的一份
        /// </summary>
        private static void Replace<T>(G7QYKCollection<T> list, T item) where T : QYKModel
        {
            // ToList takes a snapshot first, because removing from the collection while the Where
            // query still enumerates it would throw. The new item then goes to the end.
            foreach (var old in list.Where(p => p.唯一标识 == item.唯一标识).ToList()) list.Remove(old);
            list.Add(item);
        }
    }

    /// <summary>
    /// 勾选并链接企业库资料的界面：AllDatas 为企业库中的列表本身（勾选直接写回），ResultDatas 为当前显示的行
    /// </summary>
    public abstract class WpfQYKCheckedAndLinkPageModel<T> : WpfPageModel where T : QYKModel
    {
        protected WpfQYKCheckedAndLinkPageModel(G7QYKCollection<T> list)
        {
            AllDatas = list;
            // A copy of the current items: later additions to the library list do not appear here,
            // but both lists hold the same objects.
            ResultDatas = new ObservableCollection<T>(list);
        }

        public IEnumerable<T> AllDatas { get; }

        public ObservableCollection<T> ResultDatas { get; }
    }

    /// <summary>
    /// 附件
    /// </summary>
    public class filesitem
    {
    }

    /// <summary>
    /// 先选企业库中的企业，再打开为该企业构造的资料选择页面
    /// </summary>
    public class SelectQYKPageModel : WpfPageModel
    {
        private readonly Func<QYK企业, WpfPageModel> detail;

        public SelectQYKPageModel(Func<QYK企业, WpfPageModel> detail)
        {
            this.detail = detail;
        }

        public ObservableCollection<QYK企业> 企业 => G7QYK.企业;

        public QYK企业 选中企业
        {
            get { return 选中企业_; }
            set
            {
                if (Equals(选中企业_, value)) return;
                选中企业_ = value;
                // Each new selection builds a fresh detail page from the factory; clearing the
                // selection drops it.
                DetailPage = value == null ? null : detail(value);
                RaisePropertyChanged("选中企业");
                RaisePropertyChanged("DetailPage");
            }
        }
        private QYK企业 选中企业_;

        public WpfPageModel DetailPage { get; private set; }
    }

    /// <summary>
    /// 项目负责人（单选）：勾选一人时取消其他人
    /// </summary>
    public class 项目负责人单选PageModel : WpfQYKCheckedAndLinkPageModel<QYK人员>
    {
        public 项目负责人单选PageModel(G7QYKCollection<QYK人员> list) : base(list)
        {
            foreach (var person in list)
                person.PropertyChanged += (s, e) =>
                {
                    // Ignores other properties and unticks, so the unticks made below end here
                    // instead of cascading.
                    if (e.PropertyName != "是否选中" || !((QYK人员)s).是否选中) return;
                    // Example: A and B ticked, then C is ticked; A and B are set false if their
                    // 是否选中.Edit is true, otherwise they stay ticked.
                    foreach (var other in list.Where(p => p != s && p.是否选中 && p.是否选中.Edit)) other.是否选中 = new g7bool(false);
                };
        }
    }

    /// <summary>
    /// 项目管理人员（多选）
    /// </summary>
    public class 项目管理人员PageModel : WpfQYKCheckedAndLinkPageModel<QYK人员>
    {
        public 项目管理人员PageModel(G7QYKCollection<QYK人员> list) : base(list)
        {
        }
    }
}

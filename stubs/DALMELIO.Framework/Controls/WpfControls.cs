// 替身：框架的 WPF 控件（只在 XAML 与界面代码中使用；本机不运行 WPF）。
using System.Windows.Controls;

namespace DALMELIO.Framework
{
    public class GDataGrid : DataGrid { }
}

namespace DALMELIO.Framework.Controls
{
    /// <summary>
    /// 内嵌浏览器：替身只记下要打开的地址
    /// </summary>
    public class Browser : ContentControl
    {
        public string Url { get; private set; }

        public void LoadUrl(string url) => Url = url;
    }
}

namespace DALMELIO.Framework
{
    /// <summary>
    /// 工作台中的页面
    /// </summary>
    public class Page : System.Windows.Controls.Page { }

    public class GListBox : ListBox { }
}

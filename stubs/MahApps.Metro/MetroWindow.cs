// 替身：MahApps.Metro 的窗口基类，映射到它的 XAML 命名空间。
using System.Windows;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://metro.mahapps.com/winfx/xaml/controls", "MahApps.Metro.Controls")]

namespace MahApps.Metro.Controls
{
    /// <summary>
    /// Empty body. The real MetroWindow adds its own title bar, window buttons and styles, and none
    /// of them exist here.
    /// </summary>
    public class MetroWindow : Window { }
}

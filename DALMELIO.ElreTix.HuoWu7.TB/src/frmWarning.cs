/*
 * Shows a window centred on its owner that lists each message string as one row of a list box
 * bound to the caller's list.
 */
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 提示窗口：逐行列出各条信息（如企业库同步结果）
    /// </summary>
    public class frmWarning : Window
    {
        public frmWarning(List<string> messages)
        {
            Title = "提示";
            Width = 480;
            Height = 320;
            WindowStartupLocation = WindowStartupLocation.CenterOwner;
            Content = new ListBox { ItemsSource = messages, Margin = new Thickness(10) };
        }
    }
}

/*
 * Code-behind for a user control that does nothing beyond loading its XAML layout in its
 * constructor.
 */
using DALMELIO.Framework;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// BQEmpty.xaml 的交互逻辑
    /// </summary>
    public partial class BQEmpty : UserControl
    {
        public BQEmpty()
        {
            InitializeComponent();
        }
    }
}

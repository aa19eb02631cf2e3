/*
 * Window code-behind that only calls InitializeComponent to load its XAML-defined layout.
 */
using System.Windows;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    /// 企业库资料选择窗口：左边选企业，右边是该企业的资料选择页面
    /// </summary>
    public partial class SelectQYK : Window
    {
        public SelectQYK()
        {
            this.InitializeComponent();
        }
    }
}

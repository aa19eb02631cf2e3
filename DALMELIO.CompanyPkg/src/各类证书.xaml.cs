/*
 * Code-behind for the 各类证书 user control; its constructor only runs InitializeComponent to build
 * the XAML layout.
 */
using DALMELIO.Framework;
using DALMELIO.Framework.Controls;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    ///  各类证书 UI
    /// </summary>
    public partial class 各类证书 : UserControl
    {
        public 各类证书()
        {
            this.InitializeComponent();
        }
    }
}

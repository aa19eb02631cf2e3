/*
 * Code-behind for the 授权委托人单选 user control; its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using DALMELIO.Framework;
using DALMELIO.Framework.Controls;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    ///  授权委托人单选 UI
    /// </summary>
    public partial class 授权委托人单选 : UserControl
    {
        public 授权委托人单选()
        {
            this.InitializeComponent();
        }
    }
}

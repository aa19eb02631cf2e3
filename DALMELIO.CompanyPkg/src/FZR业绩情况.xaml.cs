/*
 * Code-behind for the FZR业绩情况 user control; its constructor only loads the XAML-defined layout
 * through InitializeComponent.
 */
using DALMELIO.Framework;
using DALMELIO.Framework.Controls;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    ///  获奖情况  UI
    /// </summary>
    public partial class FZR业绩情况 : UserControl
    {
        public FZR业绩情况()
        {
            this.InitializeComponent();
        }
    }
}

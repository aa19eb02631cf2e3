/*
 * Code-behind for a XAML page derived from the framework Page; construction only builds its
 * markup-defined layout.
 */
using DALMELIO.Framework;
using DALMELIO.ElreTix.HuoWu7.TB;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu.TB { 
    /// <summary>
    /// BidOpeningPage.xaml 的交互逻辑
    /// </summary>
    public partial class BidOpeningPage : DALMELIO.Framework.Page  {
        public BidOpeningPage() {
            // Named XAML elements are null until this call creates them.
            InitializeComponent();
        }
    }
}

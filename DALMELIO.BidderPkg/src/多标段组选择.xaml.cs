/*
 * A dialog whose OK and quit buttons record a result and close the window. Window_Closing copies
 * that result into DialogResult, so a close by any other means leaves the initial false.
 */
using System.ComponentModel;
using System.Windows;
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    /// <summary>
    /// 投标标段组选择界面。
    /// </summary>
    public partial class 多标段组选择 : Window
    {
        private bool Result = false;

        public 多标段组选择()
        {
            InitializeComponent();
        }

        private void btnOK_Click(object sender, RoutedEventArgs e)
        {           
            // Set before Close so that Window_Closing, which runs during closing, sees true.
            this.Result = true;
            this.Close();
        }

        private void btnQuit_Click(object sender, RoutedEventArgs e)
        {
            this.Result = false;
            this.Close();
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
            this.DialogResult = this.Result;
        }
    }
}

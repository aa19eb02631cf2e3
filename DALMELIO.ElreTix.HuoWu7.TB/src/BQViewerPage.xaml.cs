/*
 * Code-behind for a page with a tab control. When the selection changes, and once when the page
 * loads, the selected item is asked to open its document, but only if that item is a BQNavBar. The
 * open call is queued on the dispatcher, and any error raised there is logged rather than shown.
 */
using DALMELIO.BidderPkg;
using DALMELIO.Framework;
using DALMELIO.ElreTix.HuoWu7.TB;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// BQViewerPage.xaml 的交互逻辑
    /// </summary>
    public partial class BQViewerPage : DALMELIO.Framework.Page
    {
        public BQViewerPage()
        {
            InitializeComponent();
        }
        private void TabControl_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.Dispatcher.BeginInvoke(new Action(() => {
                try
                {
                    TabControl tabControl = sender as TabControl;
                    BQNavBar navBar = tabControl.SelectedItem as BQNavBar;
                    if (navBar != null)
                        navBar.OpenDocument();
                }
                catch (Exception ex)
                {
                    ServiceManager.LoggerFacade.Error(ex);
                }
            }));
        }

        private void Refresh_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Page_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Replays the selection handler with the named tab control so that the tab
                // selected at load time opens its document; the event args are never read, so null
                // is passed.
                TabControl_SelectionChanged(tablecontrol, null);
            }
            catch (Exception ex)
            {
                ServiceManager.LogAndShow(ex);
            }
        }
    }
}

/*
 * Code-behind for a page that copies the consortium list box's current selection into its view
 * model's SelectItem.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 联合体投标协议书录入
    /// </summary>
    public partial class BaseInfoPage : DALMELIO.Framework.Page
    {
        public BaseInfoPage()
        {
            InitializeComponent();
        }

        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // If the DataContext is not a BaseInfoPageModel, the cast gives null and the
                // selection change is ignored.
                BaseInfoPageModel model = this.DataContext as BaseInfoPageModel;
                if (model != null)
                {
                    // A cleared selection sets SelectItem to null rather than leaving the previous
                    // item selected.
                    if (this.listConsortiumBid.SelectedValue != null)
                        model.SelectItem = (DALMELIO.ElreTix.HuoWu7.TB.ConsortiumBid)this.listConsortiumBid.SelectedValue;
                    else
                        model.SelectItem = null;
                }
            }
            catch (Exception ex)
            {
                // Errors, such as a SelectedValue that is not a ConsortiumBid, go to LogAndShow
                // with an empty message rather than leaving the handler.
                DALMELIO.Framework.ServiceManager.LogAndShow(ex, "");
            }
        }
    }
}

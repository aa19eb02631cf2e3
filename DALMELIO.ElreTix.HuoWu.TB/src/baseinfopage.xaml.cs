/*
 * Code-behind for the bid base-info page: when a list selection changes, the chosen ConsortiumBid
 * is copied into the page's BaseInfoPageModel.SelectItem.
 */
using DALMELIO.Framework;
using DALMELIO.ElreTix.HuoWu7.TB;
using System;
using System.Windows;
using System.Windows.Controls;

namespace DALMELIO.ElreTix.HuoWu.TB
{
    /// <summary>
    /// 投标基本信息
    /// </summary>
    public partial class BaseInfoPage : Framework.Page
    {
        public BaseInfoPage()
        {
            InitializeComponent();
        }

        private void listBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            try
            {
                // If DataContext is not a BaseInfoPageModel, for example not yet set, the
                // selection is ignored.
                BaseInfoPageModel model = this.DataContext as BaseInfoPageModel;
                if (model != null)
                {
                    // Reads listConsortiumBid rather than sender; a cleared selection sets
                    // SelectItem to null.
                    if (listConsortiumBid.SelectedValue != null)
                        model.SelectItem = (ConsortiumBid)listConsortiumBid.SelectedValue;
                    else
                        model.SelectItem = null;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a bad cast, is logged and shown instead of propagating.
                DALMELIO.Framework.ServiceManager.LogAndShow(ex, "");
            }
        }
    }
}

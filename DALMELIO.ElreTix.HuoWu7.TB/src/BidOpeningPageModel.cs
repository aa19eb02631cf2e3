/*
 * Exposes the bid opening summary table to its page and keeps its cells in step with the bid data.
 * BidOpeningPageModel holds a CPM_开标一览表 and copies its error total into ErrorCount. The table
 * itself is the shared DataModel<Model>.Current.开标一览表 collection, whose rows ListenDataChanged
 * fills by matching each row's 类型.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using DALMELIO.Framework;
using DALMELIO.ComnPkg;
using DALMELIO.BidderPkg;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
  /// <summary>
  /// 自动同步开标内容时，没有改变数据源
  /// 如需更改
  /// </summary>
  public class BidOpeningPageModel : WpfPageModel
  {
    private CPM_开标一览表 开标一览表_ = new CPM_开标一览表();

    public CPM_开标一览表 开标一览表 { get { return 开标一览表_; } set { if (Equals(开标一览表_, value)) return; 开标一览表_ = value; RaisePropertyChanged("开标一览表"); } }

    public override int SumErrorCount()
    {
      int errcount = 0;
      errcount +=开标一览表.SumErrorCount();
      this.ErrorCount = errcount;
      return errcount;
    }

  }


  public class CPM_开标一览表 : IPM_开标一览表<BidOpening>
  {
    /// <summary>
    /// 1分配数据源
    /// </summary>
    public override ObservableCollection<BidOpening> 开标一览表 { get { return DataModel<Model>.Current.开标一览表; } }
    /// <summary>
    /// 2,数据动态适配
    /// 需要动态响应开标一览表得数据更改
    /// </summary>
    /// <param name="e"></param>
    public override void ListenDataChanged(PropertyChangedEventArgs e)
    {
      UpdateBidOpening((p) => p.类型 == "项目负责人", DataModel<Model>.Current.投标信息.负责人姓名);
      // Every call refreshes all of these rows whatever property changed, since e is not read. The
      // joint-venture name is used only when the project accepts joint bids ("是" or "接受") and this
      // bid is marked "是"; otherwise the bidder's own name fills the row.
      if ((DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受")
        && DataModel<Model>.Current.投标信息.是否联合体投标 == "是")
        UpdateBidOpening((p) => p.类型 == "投标单位名称", DataModel<Model>.Current.投标信息.联合体名称);
      else
        UpdateBidOpening((p) => p.类型 == "投标单位名称", DataModel<Model>.Current.投标信息.投标单位名称);
      foreach(var one in DataModel<Model>.Current.投标多报价列表)
      {
        UpdateBidOpening((p) => p.类型 == one.报价名称, one.列内容);
      }
    }


  }

}

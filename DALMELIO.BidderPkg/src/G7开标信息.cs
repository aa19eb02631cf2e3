namespace DALMELIO.BidderPkg
{
    using System.Collections.ObjectModel;

    /// <summary>
    /// 开标信息
    /// </summary>
    public class G7开标信息
    {
        /// <summary>
        /// 一信封开标一览表
        /// </summary>
        public ObservableCollection<BidOpening> 一信封开标一览表 { get; set; }

        /// <summary>
        /// 二信封开标一览表
        /// </summary>
        public ObservableCollection<BidOpening> 二信封开标一览表 { get; set; }
    }
}

/*
 * A plain holder, with no change notification, for a 评标参数 object and two ScoresComposition
 * collections, all null until assigned.
 */
using System.Collections.ObjectModel;
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    public class EvaluationData 
    {
        public EvaluationSettingInfo 评标参数 { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<ScoresComposition> 一信封评审步骤 { get; set; }
        public System.Collections.ObjectModel.ObservableCollection<ScoresComposition> 二信封评审步骤 { get; set; }
    }
}

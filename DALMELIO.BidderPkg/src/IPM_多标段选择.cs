/*
 * An abstract page model for picking items from 标段信息列表, which derived types supply. A listener
 * registered in the constructor counts the items whose 选择状态 is set. It sets 是否已经选择 to true, and
 * leaves ErrorMsg empty, only when that count is exactly one.
 */
using System;
using System.Linq;
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    /// <summary>
    /// 投标标段选择界面所使用的视图模型。
    /// </summary>
    public abstract class IPM_多标段选择<T> : WpfPageModel where T : BidInfo, new()
    {
        /// <summary>
        /// 启动投标标段选择界面时的提示信息。
        /// </summary>
        public string ErrorMsg 
        {
            get { return errorMsg; }
            set { if (Equals(errorMsg, value)) return; errorMsg = value; RaisePropertyChanged("ErrorMsg"); }
        }private string errorMsg = "请选择一个标段（包），并且只能选择一个！";

        /// <summary>
        /// 指出当前投标标段选择界面是否已经可以确认（完成）。
        /// </summary>
        public bool 是否已经选择
        {
            get { return 是否已经选择_; }
            set { if (Equals(是否已经选择_, value)) return; 是否已经选择_ = value; RaisePropertyChanged("是否已经选择"); }
        }private bool 是否已经选择_ = false;

        /// <summary>
        /// 标段信息。
        /// </summary>
        public abstract System.Collections.ObjectModel.ObservableCollection<T> 标段信息列表 { get; }

        /// <summary>
        /// ErrorMsg and 是否已经选择 start out matching the outcome of a zero count.
        /// </summary>
        public IPM_多标段选择()
        {
            GNotifyManager.RegistListener(() => this.标段信息列表, () =>
            {
                this.ErrorMsg = "";
                int v = this.标段信息列表.Count(p => p.选择状态);
                // With two selected, the prompt is restored just after being cleared, so a wrong
                // count raises two ErrorMsg notifications.
                if (v != 1) this.ErrorMsg = "请选择一个标段（包），并且只能选择一个！";
                this.是否已经选择 = (v == 1);
            }, false);
        }

        public override int SumErrorCount() { return 0; }
    }
}

/*
 * An abstract page model for picking groups from 标段组列表, which derived types supply. A listener
 * registered in the constructor recounts the items whose 选择状态 is set, keeping ErrorMsg and 是否已经选择
 * in step, so 是否已经选择 is true only when exactly one is selected.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    /// <summary>
    /// 标段组选择界面所使用的视图模型。
    /// </summary>
    public abstract class IPM_多标段组选择<T>:WpfPageModel where T:BidGroup,new()
    {
        /// <summary>
        /// 启动标段组选择界面时的提示信息。
        /// </summary>
        public string ErrorMsg 
        {
            get { return errorMsg; }
            set { if (Equals(errorMsg, value)) return; errorMsg = value; RaisePropertyChanged("ErrorMsg"); }
        }private string errorMsg = "请选择一个标段组，并且只能选择一个！";

        /// <summary>
        /// 指出当前标段组选择界面是否已经可以确认（完成）。
        /// </summary>
        public bool 是否已经选择
        {
            get { return 是否已经选择_; }
            set { if (Equals(是否已经选择_, value)) return; 是否已经选择_ = value; RaisePropertyChanged("是否已经选择"); }
        }private bool 是否已经选择_ = false;


        public IPM_多标段组选择()
        {
            GNotifyManager.RegistListener(() => this.标段组列表, () =>
            {
                // The message is cleared first and set again when the count is wrong. For example,
                // 0 or 2 selected leaves the prompt and false, while 1 selected gives an empty
                // prompt and true.
                this.ErrorMsg = "";
                int v = this.标段组列表.Count(p => p.选择状态);
                if (v != 1) this.ErrorMsg = "请选择一个标段组，并且只能选择一个！";
                this.是否已经选择 = (v == 1);
            }, false);
        }

        /// <summary>
        /// 标段组信息。
        /// </summary>
        public abstract System.Collections.ObjectModel.ObservableCollection<T> 标段组列表 { get; }

        /// <summary>
        /// Reports zero whatever the selection.
        /// </summary>
        public override int SumErrorCount()
        {
            return 0;
        }
    }
}

/*
 * Supplies quote rows that validate their amount, and two abstract page models that total the
 * validation errors of their rows. IPM_开标一览表 subscribes to DataModel.PropertyChanged when
 * constructed and forwards each change to the virtual ListenDataChanged, which is empty here; an
 * override can push model values into matching rows through UpdateBidOpening.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using DALMELIO.Framework;

namespace DALMELIO.BidderPkg
{
    /// <summary>
    /// 一项投标报价：报价名称与报价内容（金额）
    /// </summary>
    public class G7投标报价项 : NotifyDataRow
    {
        public string 报价名称
        {
            get { return 报价名称_; }
            set { if (Equals(报价名称_, value)) return; 报价名称_ = value; RaisePropertyChanged("报价名称"); }
        }private string 报价名称_;

        public string 列内容
        {
            get { return 列内容_; }
            set { if (Equals(列内容_, value)) return; 列内容_ = value; RaisePropertyChanged("列内容"); }
        }private string 列内容_;

        protected override string ValidateExpr(string columnName)
        {
            // 报价必填，是最多两位小数的金额；信息以报价名称标注
            if (columnName == "列内容")
                return ValidateByValidators("列内容", new List<ValidatorAttribute>() { new RequiredAttribute() { ItemName = 报价名称 }, new DecimalNumAttribute() { ItemName = 报价名称, DecimalPart = 2 } });
            // Every other column gets an empty message; the validators are rebuilt on each call,
            // so a changed 报价名称 shows in the next message.
            return string.Empty;
        }
    }

    /// <summary>
    /// 投标多报价编辑界面所使用的视图模型。
    /// </summary>
    public abstract class IPM_投标多报价编辑<T> : WpfPageModel where T : G7投标报价项
    {
        public abstract ObservableCollection<T> 投标多报价列表 { get; }

        public override int SumErrorCount()
        {
            // Counts only 列内容 errors per row and adds them: rows with 1, 0 and 2 errors give 3.
            return 投标多报价列表.Sum(p => p.SumValidateErrors(new List<string> { "列内容" }));
        }
    }

    /// <summary>
    /// 开标一览表界面所使用的视图模型：模型数据改变时由 ListenDataChanged 同步各行内容。
    /// </summary>
    public abstract class IPM_开标一览表<T> : WpfPageModel where T : BidOpening
    {
        public IPM_开标一览表()
        {
            DataModel.PropertyChanged += (sender, e) => ListenDataChanged(e);
        }

        public abstract ObservableCollection<T> 开标一览表 { get; }

        public virtual void ListenDataChanged(PropertyChangedEventArgs e)
        {
        }

        /// <summary>
        /// 把符合条件的各行的列内容设为 value；模型没有该值（null）时各行保留用户填写的内容
        /// </summary>
        public void UpdateBidOpening(System.Func<T, bool> match, string value)
        {
            // Only null skips the update; an empty string still overwrites every matching row.
            if (value == null) return;
            foreach (var row in 开标一览表.Where(match)) row.列内容 = value;
        }

        public override int SumErrorCount()
        {
            return 开标一览表.Sum(p => p.SumValidateErrors(new List<string> { "列内容" }));
        }
    }
}

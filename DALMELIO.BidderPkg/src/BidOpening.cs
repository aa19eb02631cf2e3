/*
 * A bindable row with text columns 类型, 列名称 and 列内容 and flags RowEdit and RowDelete; each setter
 * raises a change notification only when the value differs, and ValidateExpr checks 列内容 alone,
 * naming each validator after this row's own 列名称.
 */
using DALMELIO.Framework;
namespace DALMELIO.BidderPkg
{
    public class BidOpening : NotifyDataRow
    {
        public System.String 类型
        {
            get { return 类型_; }
            set { if (Equals(类型_, value)) return; 类型_ = value; RaisePropertyChanged("类型"); }
        }private string 类型_;

        public System.String 列名称
        {
            get { return 列名称_; }
            set { if (Equals(列名称_, value)) return; 列名称_ = value; RaisePropertyChanged("列名称"); }
        }private string 列名称_;

        public System.String 列内容
        {
            get { return 列内容_; }
            set { if (Equals(列内容_, value)) return; 列内容_ = value; RaisePropertyChanged("列内容"); }
        }private string 列内容_;

        /// <summary>
        /// RowEdit starts true, so a new row's 列内容 is validated until RowEdit is set to false.
        /// </summary>
        public bool RowEdit
        {
            get { return rowEdit; }
            set { if (Equals(rowEdit, value)) return; rowEdit = value; RaisePropertyChanged("RowEdit"); }
        }private bool rowEdit = true;

        public bool RowDelete
        {
            get { return rowDelete; }
            set { if (Equals(rowDelete, value)) return; rowDelete = value; RaisePropertyChanged("RowDelete"); }
        }private bool rowDelete = true;

        protected override string ValidateExpr(string columnName)
        {
            switch (columnName)
			{
				// When RowEdit is false this column yields string.Empty, the same as every other
				// column; otherwise a required and a 250 max-length validator run, both carrying
				// 列名称 as ItemName.
				case "列内容": if (RowEdit) return ValidateByValidators("列内容", new System.Collections.Generic.List<ValidatorAttribute>() { new RequiredAttribute() { ItemName = 列名称 },new MaxLengthAttribute(250) { ItemName = 列名称 } }); return string.Empty;
				default: return string.Empty;
			}
        }
    }
}

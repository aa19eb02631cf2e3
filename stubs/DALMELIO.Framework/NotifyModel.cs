// 替身：框架的通知模型与验证引擎。属性上的验证特性与 ValidateExpr 给出错误，
// SumValidateErrors 统计错误个数，IDataErrorInfo 供界面绑定显示。
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace DALMELIO.Framework
{
    public class NotifyModel : INotifyPropertyChanged, IDataErrorInfo
    {
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// 通知属性改变；属性上 [AlsoValidateFor] 指出的属性一并通知，以便重新验证
        /// </summary>
        public void RaisePropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
            foreach (var also in GetType().GetProperty(name)?.GetCustomAttributes<AlsoValidateForAttribute>() ?? Enumerable.Empty<AlsoValidateForAttribute>())
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(also.PropertyName));
        }

        /// <summary>
        /// 特性之外的验证规则，返回错误信息或空串
        /// </summary>
        protected virtual string ValidateExpr(string column) => string.Empty;

        /// <summary>
        /// 一个属性的错误：先按其验证特性，再按 ValidateExpr
        /// </summary>
        private string Validate(string column)
        {
            var validators = GetType().GetProperty(column)?.GetCustomAttributes<ValidatorAttribute>().ToList() ?? new List<ValidatorAttribute>();
            var error = ValidateByValidators(column, validators);
            return string.IsNullOrEmpty(error) ? ValidateExpr(column) ?? string.Empty : error;
        }

        /// <summary>
        /// 按给出的验证器验证属性值，返回第一个错误或空串
        /// </summary>
        protected string ValidateByValidators(string column, List<ValidatorAttribute> validators)
        {
            var value = GetType().GetProperty(column)?.GetValue(this)?.ToString();
            foreach (var v in validators)
            {
                var error = v.Validate(value, v.ItemName ?? column);
                if (!string.IsNullOrEmpty(error)) return error;
            }
            return string.Empty;
        }

        /// <summary>
        /// 统计给出的属性中有错误的个数
        /// </summary>
        public int SumValidateErrors(List<string> names) => names.Count(n => !string.IsNullOrEmpty(Validate(n)));

        string IDataErrorInfo.this[string column] => Validate(column);

        string IDataErrorInfo.Error => string.Empty;
    }

    /// <summary>
    /// 表格行
    /// </summary>
    public class NotifyDataRow : NotifyModel
    {
        public string 序号
        {
            get { return 序号_; }
            set { if (Equals(序号_, value)) return; 序号_ = value; RaisePropertyChanged("序号"); }
        }
        private string 序号_;
    }
}

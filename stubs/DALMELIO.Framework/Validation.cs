// 替身：框架的验证特性。空值只由 Required 检查，其余验证器对空值放行。
using System;
using System.Globalization;

namespace DALMELIO.Framework
{
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public abstract class ValidatorAttribute : Attribute
    {
        /// <summary>
        /// 错误信息中的项目名称，缺省为属性名
        /// </summary>
        public string ItemName { get; set; }

        public abstract string Validate(string value, string itemName);

        protected static bool TryNumber(string value, out decimal number) =>
            decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out number);
    }

    public class RequiredAttribute : ValidatorAttribute
    {
        public string ErrorMsg { get; set; }

        public override string Validate(string value, string itemName) =>
            string.IsNullOrWhiteSpace(value) ? ErrorMsg ?? $"{itemName}不能为空" : "";
    }

    public class MaxLengthAttribute : ValidatorAttribute
    {
        public MaxLengthAttribute(int length)
        {
            Length = length;
        }

        public int Length { get; }

        public override string Validate(string value, string itemName) =>
            value != null && value.Length > Length ? $"{itemName}长度不能超过{Length}" : "";
    }

    /// <summary>
    /// 整数；IntegerPart 为最多位数（0 不限）
    /// </summary>
    public class IntegerNumAttribute : ValidatorAttribute
    {
        public int IntegerPart { get; set; }

        public override string Validate(string value, string itemName)
        {
            if (string.IsNullOrEmpty(value)) return "";
            if (!long.TryParse(value, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out var n)) return $"{itemName}必须为整数";
            return IntegerPart > 0 && Math.Abs(n).ToString().Length > IntegerPart ? $"{itemName}整数部分不能超过{IntegerPart}位" : "";
        }
    }

    /// <summary>
    /// 数字；DecimalPart 为最多小数位数
    /// </summary>
    public class DecimalNumAttribute : ValidatorAttribute
    {
        public int DecimalPart { get; set; }

        public override string Validate(string value, string itemName)
        {
            if (string.IsNullOrEmpty(value)) return "";
            if (!TryNumber(value, out _)) return $"{itemName}必须为数字";
            var dot = value.IndexOf('.');
            return dot >= 0 && value.Length - dot - 1 > DecimalPart ? $"{itemName}小数部分不能超过{DecimalPart}位" : "";
        }
    }

    /// <summary>
    /// 数值比较；未设置的界限为 NaN
    /// </summary>
    public class CompareAttribute : ValidatorAttribute
    {
        public double GreaterEqual { get; set; } = double.NaN;

        public double GreaterThan { get; set; } = double.NaN;

        public double LessEqual { get; set; } = double.NaN;

        public override string Validate(string value, string itemName)
        {
            if (!TryNumber(value, out var d)) return "";
            var n = (double)d;
            if (!double.IsNaN(GreaterEqual) && n < GreaterEqual) return $"{itemName}必须大于等于{GreaterEqual}";
            if (!double.IsNaN(GreaterThan) && n <= GreaterThan) return $"{itemName}必须大于{GreaterThan}";
            if (!double.IsNaN(LessEqual) && n > LessEqual) return $"{itemName}必须小于等于{LessEqual}";
            return "";
        }
    }

    /// <summary>
    /// 本属性改变时，另一个属性也要重新验证
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true)]
    public class AlsoValidateForAttribute : Attribute
    {
        public AlsoValidateForAttribute(string propertyName)
        {
            PropertyName = propertyName;
        }

        public string PropertyName { get; }
    }

    /// <summary>
    /// 合并（同步）数据时不覆盖此属性
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class NotMergeThisAttribute : Attribute { }
}

/*
 * Holds a bidder's company details as a flat set of string properties, each with a private backing
 * field, and raises a change notification through the inherited RaisePropertyChanged only when a
 * value actually changes. Every setter takes the same three steps: an ordinal comparison with the
 * stored value that returns early when nothing changed, then the assignment, then the notification
 * carrying the property's name as a string literal. No property reads or writes another, so
 * properties can be set in any order, and each one's only state is its own backing field. Numbers,
 * dates and amounts are all kept as text and never parsed.
 */
using System;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 投标企业信息
    /// <para>投标时用于填写企业信息</para>
    /// </summary>
    public class 投标企业信息 : NotifyModel
    {
        #region 属性

        /// <summary>
        /// Like every backing field in this class, it starts out null, so a newly constructed
        /// instance reports null for each property until a setter stores something.
        /// </summary>
        private string _投标人基本情况描述;
        /// <summary>
        /// 投标人基本情况描述
        /// </summary>
        public string 投标人基本情况描述
        {
            get { return _投标人基本情况描述; }
            set
            {
                // Ordinal comparison matches code unit by code unit with no culture or case
                // folding. Storing "ABC" over "abc" counts as a change and raises, while assigning
                // the same string again returns here without notifying. Two nulls compare equal,
                // so setting null on a new instance raises nothing.
                if (string.Equals(_投标人基本情况描述, value, StringComparison.Ordinal)) return;
                // The field is written before the notification below, so any handler that reads
                // the property back during the notification already sees the new value.
                _投标人基本情况描述 = value;
                // The literal must stay identical to the property name. If the property is renamed
                // and this string is not, the notification carries a name that no property of this
                // class has.
                RaisePropertyChanged("投标人基本情况描述");
            }
        }

        private string _投标人注册地址;
        /// <summary>
        /// 投标人注册地址
        /// </summary>
        public string 投标人注册地址
        {
            get { return _投标人注册地址; }
            set
            {
                // Null and an empty string are not equal here, so changing the address from null
                // to "" still raises a notification, and so does changing "" back to null.
                if (string.Equals(_投标人注册地址, value, StringComparison.Ordinal)) return;
                _投标人注册地址 = value;
                RaisePropertyChanged("投标人注册地址");
            }
        }

        private string _投标人邮政编码;
        /// <summary>
        /// 投标人邮政编码
        /// </summary>
        public string 投标人邮政编码
        {
            get { return _投标人邮政编码; }
            set
            {
                // The postal code is compared as raw text, so "123456" and " 123456" with a
                // leading space are different values, and the second assignment raises.
                if (string.Equals(_投标人邮政编码, value, StringComparison.Ordinal)) return;
                _投标人邮政编码 = value;
                RaisePropertyChanged("投标人邮政编码");
            }
        }

        private string _投标人联系人;
        /// <summary>
        /// 投标人联系人
        /// </summary>
        public string 投标人联系人
        {
            get { return _投标人联系人; }
            set
            {
                if (string.Equals(_投标人联系人, value, StringComparison.Ordinal)) return;
                _投标人联系人 = value;
                RaisePropertyChanged("投标人联系人");
            }
        }

        private string _投标人电话;
        /// <summary>
        /// 投标人电话
        /// </summary>
        public string 投标人电话
        {
            get { return _投标人电话; }
            set
            {
                // No format check is made on phone numbers. Any string, including one with
                // letters, is stored, and it is reported as a change whenever it differs ordinally
                // from the stored one.
                if (string.Equals(_投标人电话, value, StringComparison.Ordinal)) return;
                _投标人电话 = value;
                RaisePropertyChanged("投标人电话");
            }
        }

        private string _投标人网址;
        /// <summary>
        /// 投标人网址
        /// </summary>
        public string 投标人网址
        {
            get { return _投标人网址; }
            set
            {
                // A web address that differs only in letter case is treated as a new value and
                // raises, because the comparison does not fold case.
                if (string.Equals(_投标人网址, value, StringComparison.Ordinal)) return;
                _投标人网址 = value;
                RaisePropertyChanged("投标人网址");
            }
        }

        private string _投标人传真;
        /// <summary>
        /// 投标人传真
        /// </summary>
        public string 投标人传真
        {
            get { return _投标人传真; }
            set
            {
                if (string.Equals(_投标人传真, value, StringComparison.Ordinal)) return;
                _投标人传真 = value;
                RaisePropertyChanged("投标人传真");
            }
        }

        private string _投标人组织结构;
        /// <summary>
        /// 投标人组织结构
        /// </summary>
        public string 投标人组织结构
        {
            get { return _投标人组织结构; }
            set
            {
                if (string.Equals(_投标人组织结构, value, StringComparison.Ordinal)) return;
                _投标人组织结构 = value;
                RaisePropertyChanged("投标人组织结构");
            }
        }

        private string _投标人法定代表人;
        /// <summary>
        /// 投标人法定代表人
        /// </summary>
        public string 投标人法定代表人
        {
            get { return _投标人法定代表人; }
            set
            {
                // Assigning an unchanged representative name again runs only the comparison, so no
                // notification goes out.
                if (string.Equals(_投标人法定代表人, value, StringComparison.Ordinal)) return;
                _投标人法定代表人 = value;
                RaisePropertyChanged("投标人法定代表人");
            }
        }

        private string _投标人法定代表人技术职称;
        /// <summary>
        /// 投标人法定代表人技术职称
        /// </summary>
        public string 投标人法定代表人技术职称
        {
            get { return _投标人法定代表人技术职称; }
            set
            {
                if (string.Equals(_投标人法定代表人技术职称, value, StringComparison.Ordinal)) return;
                _投标人法定代表人技术职称 = value;
                RaisePropertyChanged("投标人法定代表人技术职称");
            }
        }

        private string _投标人法定代表人电话;
        /// <summary>
        /// 投标人法定代表人电话
        /// </summary>
        public string 投标人法定代表人电话
        {
            get { return _投标人法定代表人电话; }
            set
            {
                if (string.Equals(_投标人法定代表人电话, value, StringComparison.Ordinal)) return;
                _投标人法定代表人电话 = value;
                RaisePropertyChanged("投标人法定代表人电话");
            }
        }

        private string _投标人技术负责人姓名;
        /// <summary>
        /// 投标人技术负责人姓名
        /// </summary>
        public string 投标人技术负责人姓名
        {
            get { return _投标人技术负责人姓名; }
            set
            {
                // Each person-related property, such as this name, is independent of the title and
                // phone properties beside it. Setting the name leaves those untouched and raises
                // only this property's notification.
                if (string.Equals(_投标人技术负责人姓名, value, StringComparison.Ordinal)) return;
                _投标人技术负责人姓名 = value;
                RaisePropertyChanged("投标人技术负责人姓名");
            }
        }

        private string _投标人技术负责人技术职称;
        /// <summary>
        /// 投标人技术负责人技术职称
        /// </summary>
        public string 投标人技术负责人技术职称
        {
            get { return _投标人技术负责人技术职称; }
            set
            {
                if (string.Equals(_投标人技术负责人技术职称, value, StringComparison.Ordinal)) return;
                _投标人技术负责人技术职称 = value;
                RaisePropertyChanged("投标人技术负责人技术职称");
            }
        }

        private string _投标人技术负责人电话;
        /// <summary>
        /// 投标人技术负责人电话
        /// </summary>
        public string 投标人技术负责人电话
        {
            get { return _投标人技术负责人电话; }
            set
            {
                if (string.Equals(_投标人技术负责人电话, value, StringComparison.Ordinal)) return;
                _投标人技术负责人电话 = value;
                RaisePropertyChanged("投标人技术负责人电话");
            }
        }

        private string _投标人成立时间;
        /// <summary>
        /// 投标人成立时间
        /// </summary>
        public string 投标人成立时间
        {
            get { return _投标人成立时间; }
            set
            {
                // The founding time is a string, not a DateTime, so "2001-01-01" and "2001/1/1"
                // are different values here. Switching between them raises a notification even
                // though both name the same day.
                if (string.Equals(_投标人成立时间, value, StringComparison.Ordinal)) return;
                _投标人成立时间 = value;
                RaisePropertyChanged("投标人成立时间");
            }
        }

        private string _投标人员工总人数;
        /// <summary>
        /// 投标人员工总人数
        /// </summary>
        public string 投标人员工总人数
        {
            get { return _投标人员工总人数; }
            set
            {
                // Head count is also text. "120" and "0120" differ ordinally and each raises, and
                // nothing stops a non-numeric value such as "many" from being stored.
                if (string.Equals(_投标人员工总人数, value, StringComparison.Ordinal)) return;
                _投标人员工总人数 = value;
                RaisePropertyChanged("投标人员工总人数");
            }
        }

        private string _投标人企业资质等级;
        /// <summary>
        /// 投标人企业资质等级
        /// </summary>
        public string 投标人企业资质等级
        {
            get { return _投标人企业资质等级; }
            set
            {
                if (string.Equals(_投标人企业资质等级, value, StringComparison.Ordinal)) return;
                _投标人企业资质等级 = value;
                RaisePropertyChanged("投标人企业资质等级");
            }
        }

        private string _投标人项目经理;
        /// <summary>
        /// 投标人项目经理
        /// </summary>
        public string 投标人项目经理
        {
            get { return _投标人项目经理; }
            set
            {
                if (string.Equals(_投标人项目经理, value, StringComparison.Ordinal)) return;
                _投标人项目经理 = value;
                RaisePropertyChanged("投标人项目经理");
            }
        }

        private string _投标人营业执照号;
        /// <summary>
        /// 投标人营业执照号
        /// </summary>
        public string 投标人营业执照号
        {
            get { return _投标人营业执照号; }
            set
            {
                // A license number is replaced only on an ordinal mismatch, so the upper-case and
                // lower-case forms of the same number are stored as two distinct values.
                if (string.Equals(_投标人营业执照号, value, StringComparison.Ordinal)) return;
                _投标人营业执照号 = value;
                RaisePropertyChanged("投标人营业执照号");
            }
        }

        private string _投标人高级职称人员;
        /// <summary>
        /// 投标人高级职称人员
        /// </summary>
        public string 投标人高级职称人员
        {
            get { return _投标人高级职称人员; }
            set
            {
                // The senior, intermediate and junior title counts and the skilled-worker count
                // are four separate strings. This class keeps no total of them, so none is checked
                // against 投标人员工总人数.
                if (string.Equals(_投标人高级职称人员, value, StringComparison.Ordinal)) return;
                _投标人高级职称人员 = value;
                RaisePropertyChanged("投标人高级职称人员");
            }
        }

        private string _投标人中级职称人员;
        /// <summary>
        /// 投标人中级职称人员
        /// </summary>
        public string 投标人中级职称人员
        {
            get { return _投标人中级职称人员; }
            set
            {
                if (string.Equals(_投标人中级职称人员, value, StringComparison.Ordinal)) return;
                _投标人中级职称人员 = value;
                RaisePropertyChanged("投标人中级职称人员");
            }
        }

        private string _投标人初级职称人员;
        /// <summary>
        /// 投标人初级职称人员
        /// </summary>
        public string 投标人初级职称人员
        {
            get { return _投标人初级职称人员; }
            set
            {
                if (string.Equals(_投标人初级职称人员, value, StringComparison.Ordinal)) return;
                _投标人初级职称人员 = value;
                RaisePropertyChanged("投标人初级职称人员");
            }
        }

        private string _投标人技工;
        /// <summary>
        /// 投标人技工
        /// </summary>
        public string 投标人技工
        {
            get { return _投标人技工; }
            set
            {
                if (string.Equals(_投标人技工, value, StringComparison.Ordinal)) return;
                _投标人技工 = value;
                RaisePropertyChanged("投标人技工");
            }
        }

        private string _投标人注册资本金;
        /// <summary>
        /// 投标人注册资本金
        /// </summary>
        public string 投标人注册资本金
        {
            get { return _投标人注册资本金; }
            set
            {
                // Registered capital is an amount kept as text, so "500" and "500.00" are treated
                // as different values. Any unit or currency is whatever the caller puts in the
                // string.
                if (string.Equals(_投标人注册资本金, value, StringComparison.Ordinal)) return;
                _投标人注册资本金 = value;
                RaisePropertyChanged("投标人注册资本金");
            }
        }

        private string _投标人开户银行;
        /// <summary>
        /// 投标人开户银行
        /// </summary>
        public string 投标人开户银行
        {
            get { return _投标人开户银行; }
            set
            {
                if (string.Equals(_投标人开户银行, value, StringComparison.Ordinal)) return;
                _投标人开户银行 = value;
                RaisePropertyChanged("投标人开户银行");
            }
        }

        private string _投标人账号;
        /// <summary>
        /// 投标人账号
        /// </summary>
        public string 投标人账号
        {
            get { return _投标人账号; }
            set
            {
                // The account number keeps any spaces or separators the caller includes, so "1234
                // 5678" and "12345678" are two different values to this comparison.
                if (string.Equals(_投标人账号, value, StringComparison.Ordinal)) return;
                _投标人账号 = value;
                RaisePropertyChanged("投标人账号");
            }
        }

        private string _投标人经营范围;
        /// <summary>
        /// 投标人经营范围
        /// </summary>
        public string 投标人经营范围
        {
            get { return _投标人经营范围; }
            set
            {
                if (string.Equals(_投标人经营范围, value, StringComparison.Ordinal)) return;
                _投标人经营范围 = value;
                RaisePropertyChanged("投标人经营范围");
            }
        }

        private string _投标人体系认证情况;
        /// <summary>
        /// 投标人体系认证情况
        /// </summary>
        public string 投标人体系认证情况
        {
            get { return _投标人体系认证情况; }
            set
            {
                if (string.Equals(_投标人体系认证情况, value, StringComparison.Ordinal)) return;
                _投标人体系认证情况 = value;
                RaisePropertyChanged("投标人体系认证情况");
            }
        }

        private string _投标人备注;
        /// <summary>
        /// 投标人备注
        /// </summary>
        public string 投标人备注
        {
            get { return _投标人备注; }
            set
            {
                // The remarks setter ends the property list and follows the same compare, assign,
                // notify order. A change here raises only for 投标人备注 and touches no other field.
                if (string.Equals(_投标人备注, value, StringComparison.Ordinal)) return;
                _投标人备注 = value;
                RaisePropertyChanged("投标人备注");
            }
        }

        #endregion
    }
}

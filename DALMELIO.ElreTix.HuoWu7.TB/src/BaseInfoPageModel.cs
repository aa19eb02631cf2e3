/*
 * A WPF page model exposes the bid's basic information as bindable properties: project and
 * section, bidder or consortium, quotes, and deposit and guarantee details. Most properties read
 * and write straight through to the shared DataModel<Model>.Current instance. Each setter returns
 * early on an equal value, then raises notifications for the property and for any visibility or
 * command property derived from it. Commands add and remove consortium members and fill bidder
 * names from the CA lock. SumErrorCount first refreshes the generated consortium name unless
 * OnPropertyChanged has marked it as edited by hand, then validates only the fields that the
 * current choices make relevant.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Input;

using DALMELIO.BidderPkg;
using DALMELIO.Framework;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 基本信息配置界面
    /// </summary>
    public class BaseInfoPageModel : WpfPageModel
    {
        #region 特有配置信息

        #region 投标单位选择

        /// <summary>
        /// Changing the deposit payment method deletes the deposit proof PDF under the solution
        /// work directory so that it is read again, and notifies 显示要素信息 because the guarantee
        /// fields are shown only when this value is "银行保函".
        /// </summary>
        [Required]
        public String 保证金缴纳方式
        {
            get { return DataModel<Model>.Current.项目信息扩展.保证金缴纳方式; }
            set
            {
                // The ordinal equality check keeps a repeated assignment of the same value from
                // deleting the PDF and raising notifications.
                if (string.Equals(保证金缴纳方式, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息扩展.保证金缴纳方式 = value;
                //如果保证金缴纳方式改变，应该从文件中重新读取保证金缴纳证明材料，
                //清除旧的，以便重新读取
                String bmdzmFile = Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, @"示范文本\十一、投标保证金缴纳证明材料.pdf");
                if (File.Exists(bmdzmFile))
                {
                    File.Delete(bmdzmFile);
                }
                RaisePropertyChanged("显示要素信息");
                RaisePropertyChanged("保证金缴纳方式");
            }
        }

        /// <summary>
        /// Like the other simple pass-through properties, this reads and writes the current data
        /// model directly and raises a notification only when the value actually changes under
        /// ordinal comparison.
        /// </summary>
        public string 项目名称
        {
            get { return DataModel<Model>.Current.项目信息.项目名称; }
            set
            {
                if (string.Equals(项目名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目名称 = value;
                RaisePropertyChanged("项目名称");
            }
        }

        public string 项目编号
        {
            get { return DataModel<Model>.Current.项目信息.项目编号; }
            set
            {
                if (string.Equals(项目编号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.项目信息.项目编号 = value;
                RaisePropertyChanged("项目编号");
            }
        }

        public string 标段名称
        {
            get { return DataModel<Model>.Current.投标信息.标段名称; }
            set
            {
                if (string.Equals(标段名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.投标信息.标段名称 = value;
                RaisePropertyChanged("标段名称");
            }
        }

        public string 标段编号
        {
            get { return DataModel<Model>.Current.投标信息.标段编号; }
            set
            {
                if (string.Equals(标段编号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.投标信息.标段编号 = value;
                RaisePropertyChanged("标段编号");
            }
        }

        /// <summary>
        /// Holds the duplicate-name message written by SumErrorCount, and an empty string means no
        /// such error; it is reset only on the consortium branch of that method.
        /// </summary>
        private string errorMsg;
        public string ErrorMsg
        {
            get { return errorMsg; }
            set
            {
                if (string.Equals(errorMsg, value, StringComparison.Ordinal)) return;
                errorMsg = value;
                RaisePropertyChanged("ErrorMsg");
            }
        }

        /// <summary>
        /// Besides its own notification, the setter raises "DelCommand" so the binding fetches the
        /// command again and re-evaluates whether deletion is allowed.
        /// </summary>
        private ConsortiumBid selectItem;
        /// <summary>
        /// 联合体选中项
        /// </summary>
        public ConsortiumBid SelectItem
        {
            get
            {
                return selectItem;
            }

            set
            {
                if (object.Equals(selectItem, value)) return;
                selectItem = value;

                RaisePropertyChanged("DelCommand");
                RaisePropertyChanged("SelectItem");
            }
        }

        /// <summary>
        /// 添加
        /// </summary>
        public ICommand AddCommand
        {
            get
            {
                // Each read of the property builds a new RelayCommand. Add appends a member with
                // role "成员" and an empty name, then renumbers the rows; the empty name is left out
                // of the generated consortium name and is caught by validation.
                return new RelayCommand((sender) =>
                {
                    try
                    {
                       
                            联合体列表.Add(new ConsortiumBid { 角色 = "成员", 单位名称 = "" });
                            联合体列表.UpdateRowNum();
                        
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow("添加失败", ex);
                    }
                }, () => { return true; });
            }
        }

        /// <summary>
        /// 删除
        /// </summary>
        public ICommand DelCommand
        {
            get
            {
                // The guards repeat the can-execute test of selection and RowDelete. After the
                // user confirms, the item is removed, the rows are renumbered and the selection is
                // cleared.
                return new RelayCommand((sender) =>
                {
                    try
                    {
                        if (SelectItem == null)
                        {
                            GMessageHelper.ShowWarningInfo("请选择删除数据！");
                            return;
                        }

                        if (!SelectItem.RowDelete)
                        {
                            GMessageHelper.ShowWarningInfo("此项数据不允许删除！");
                            return;
                        }
                           if (GMessageHelper.Question("确定删除吗？"))
                        {
                            联合体列表.Remove(SelectItem);
                            联合体列表.UpdateRowNum();
                            // Clearing goes through the setter, which raises "DelCommand", so
                            // can-execute turns false until another row is selected.
                            SelectItem = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow(ex, "");
                    }
                }, () => { return SelectItem != null && SelectItem.RowDelete; });
            }
        }

        /// <summary>
        /// 读取投标企业名称和锁序列号
        /// </summary>

        public System.Windows.Input.ICommand ReadBidderCommand
        {
            get
            {
                // Reads the company name and signing certificate serial from the lock, and an
                // empty name is thrown and then logged and shown. A ConsortiumBid passed as the
                // command parameter receives both values; a null parameter writes them to the
                // bidder itself.
                return new RelayCommand((sender) =>
                {
                    try
                    {
                        string companyName = DALMELIO.Framework.GIssuance.Security.CA锁内企业名称;
                        string lockSerialNumber = DALMELIO.Framework.GIssuance.Security.签名证书序列号;
                        if (String.IsNullOrEmpty(companyName))
                            throw new Exception("请插入正确的锁，重新获取信息！");
                        if (sender != null)
                        {
                            (sender as ConsortiumBid).单位名称 = companyName;
                            (sender as ConsortiumBid).锁序列号 = lockSerialNumber;
                        }
                        else
                        {
                            // Assigning through the property, not the data model, also refreshes
                            // 投标单位名称读锁按钮是否可用.
                            投标单位名称 = companyName;
                            DataModel<Model>.Current.投标信息.投标单位锁序列号 = lockSerialNumber;
                        }
                    }
                    catch (Exception ex)
                    {
                        ServiceManager.LogAndShow(ex, "");
                    }
                }, () => { return true; });
            }
        }


        /// <summary>
        /// 是否显示联合体投标选项
        /// </summary>
        public Visibility 显示联合体选项
        {
            // A consortium counts as accepted only when the project value is exactly "是" or "接受";
            // any other value, including null, collapses the option.
            get { return (DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") ? Visibility.Visible : Visibility.Collapsed; }
        }

        /// <summary>
        /// 是否联合体投标
        /// </summary>
        [Required]
        public String 是否联合体投标
        {
            get { return DataModel<Model>.Current.投标信息.是否联合体投标; }
            set
            {
                if (string.Equals(是否联合体投标, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.投标信息.是否联合体投标 = value;
                // Both consortium-dependent visibilities are notified because each reads 是否联合体投标.
                RaisePropertyChanged("显示非联合体投标内容");
                RaisePropertyChanged("显示联合体投标内容");
                RaisePropertyChanged("是否联合体投标");
            }
        }

        /// <summary>
        /// 显示非联合体投标内容
        /// </summary>
        public Visibility 显示非联合体投标内容
        {
            // Non-consortium content is hidden when a consortium is accepted and the answer is
            // anything but "否". Tracing the cases: not accepted gives Visible; accepted with "否"
            // gives Visible; accepted with no answer yet gives Collapsed here and also in
            // 显示联合体投标内容, so both sections are hidden until a choice is made.
            get { return ((DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") && 是否联合体投标 != "否") ? Visibility.Collapsed : Visibility.Visible; }
        }

        /// <summary>
        /// 投标单位名称
        /// </summary>
        [Required(ErrorMsg = "不能为空，请读取")]
        [MaxLength(200)]
        public string 投标单位名称
        {
            get { return DataModel<Model>.Current.投标信息.投标单位名称; }
            set
            {
                if (string.Equals(投标单位名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.投标信息.投标单位名称 = value;
                RaisePropertyChanged("投标单位名称读锁按钮是否可用");
                RaisePropertyChanged("投标单位名称");
            }
        }
        /// <summary>
        /// The read-lock button is enabled only while the bidder name is null or empty.
        /// </summary>
        public bool 投标单位名称读锁按钮是否可用
        {
            get { return string.IsNullOrEmpty(投标单位名称); }
        }

        /// <summary>
        /// 显示联合体投标内容
        /// </summary>
        public Visibility 显示联合体投标内容
        {
            get
            {
                return ((DataModel<Model>.Current.项目信息.是否接受联合体投标 == "是" || DataModel<Model>.Current.项目信息.是否接受联合体投标 == "接受") && 是否联合体投标 == "是") ?
                   Visibility.Visible : Visibility.Collapsed;
            }
        }

        /// <summary>
        /// 联合体列表
        /// </summary>
        public ObservableCollection<ConsortiumBid> 联合体列表
        {
            get { return DataModel<Model>.Current.投标信息.联合体列表; }
            set
            {
                // A replaced list also notifies both commands and the generated name, because each
                // of them reads this list.
                if (object.Equals(联合体列表, value)) return;
                DataModel<Model>.Current.投标信息.联合体列表 = value;

                RaisePropertyChanged("AddCommand");
                RaisePropertyChanged("DelCommand");
                RaisePropertyChanged("模板生成联合体名称");
                RaisePropertyChanged("联合体列表");
            }
        }

        [MaxLength(2000)]
        [Required]
        public String 联合体名称
        {
            get
            {
                return DataModel<Model>.Current.投标信息.联合体名称;
            }
            set
            {
                if (string.Equals(联合体名称, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.投标信息.联合体名称 = value;

                RaisePropertyChanged("联合体名称");
            }
        }

        /// <summary>
        /// Builds "角色：单位名称" for each member with a non-empty name and joins the entries with a
        /// full-width semicolon. For example, rows (成员, 甲) and (成员, "") give "成员：甲".
        /// </summary>
        private string 模板生成联合体名称
        {
            get
            {
                return String.Join("；", 联合体列表.Where(p => !String.IsNullOrEmpty(p.单位名称)).Select(p => string.Format("{0}：{1}", p.角色, p.单位名称)));
            }
        }

        #endregion

        #region 投标报价相关
        /// <summary>
        /// The field starts with its own editor instance, whose list comes from the current data
        /// model.
        /// </summary>
        private CPM_投标多报价编辑 投标多报价列表Field = new CPM_投标多报价编辑();
        //投标多报价列表
        public CPM_投标多报价编辑 投标多报价列表
        {
            get { return 投标多报价列表Field; }
            set
            {
                if (object.Equals(投标多报价列表Field, value)) return;
                投标多报价列表Field = value;

                RaisePropertyChanged("投标多报价列表");
            }
        }

        #endregion

        #region 保函信息
        /// <summary>
        /// 保函信息是否显示
        /// </summary>
        public Visibility 保函信息是否显示
        {
            get
            {
                // Visibility follows 是否需要投标保证金. The setter stores nothing and only raises a
                // notification when the given value differs from the computed one.
                return DataModel<Model>.Current.项目信息扩展.是否需要投标保证金 ?
                    Visibility.Visible : Visibility.Collapsed;
            }
            set
            {
                if (保函信息是否显示 == value) return;
                RaisePropertyChanged("保函信息是否显示");
            }
        }

        /// <summary>
        /// These guarantee fields pass through to 要素信息, and SumErrorCount validates them only when
        /// a deposit is required and the payment method is "银行保函".
        /// </summary>
        [Required]
        public String 保单号
        {
            get
            {
                return DataModel<Model>.Current.要素信息.保单号;
            }
            set
            {
                if (string.Equals(保单号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.保单号 = value;

                RaisePropertyChanged("保单号");
            }
        }
        [Required]
        public string 保函号
        {
            get
            {
                return DataModel<Model>.Current.要素信息.保函号;
            }
            set
            {
                if (string.Equals(保函号, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.保函号 = value;

                RaisePropertyChanged("保函号");
            }
        }
        [Required]
        public string 出函机构
        {
            get
            {
                return DataModel<Model>.Current.要素信息.出函机构;
            }
            set
            {
                if (string.Equals(出函机构, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.出函机构 = value;

                RaisePropertyChanged("出函机构");
            }
        }
        [Required]
        public string 出函机构经办人
        {
            get
            {
                return DataModel<Model>.Current.要素信息.出函机构经办人;
            }
            set
            {
                if (string.Equals(出函机构经办人, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.出函机构经办人 = value;

                RaisePropertyChanged("出函机构经办人");
            }
        }
        [Required]
        public string 出函机构经办人联系电话
        {
            get
            {
                return DataModel<Model>.Current.要素信息.出函机构经办人联系电话;
            }
            set
            {
                if (string.Equals(出函机构经办人联系电话, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.出函机构经办人联系电话 = value;

                RaisePropertyChanged("出函机构经办人联系电话");
            }
        }
        [Required]
        public string 经办人姓名
        {
            get
            {
                return DataModel<Model>.Current.要素信息.经办人姓名;
            }
            set
            {
                if (string.Equals(经办人姓名, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.经办人姓名 = value;

                RaisePropertyChanged("经办人姓名");
            }
        }
        [Required]
        public string 经办人电话
        {
            get
            {
                return DataModel<Model>.Current.要素信息.经办人电话;
            }
            set
            {
                if (string.Equals(经办人电话, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.经办人电话 = value;

                RaisePropertyChanged("经办人电话");
            }
        }
        [Required]
        public string 保函金额
        {
            get
            {
                return DataModel<Model>.Current.要素信息.保函金额;
            }
            set
            {
                if (string.Equals(保函金额, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.保函金额 = value;

                RaisePropertyChanged("保函金额");
            }
        }
        [Required]
        public string 保证金金额
        {
            get
            {
                return DataModel<Model>.Current.要素信息.保证金金额;
            }
            set
            {
                if (string.Equals(保证金金额, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.保证金金额 = value;

                RaisePropertyChanged("保证金金额");
            }
        }
        [Required]
        public string 保函有效期
        {
            get
            {
                return DataModel<Model>.Current.要素信息.保函有效期;
            }
            set
            {
                if (string.Equals(保函有效期, value, StringComparison.Ordinal)) return;
                DataModel<Model>.Current.要素信息.保函有效期 = value;

                RaisePropertyChanged("保函有效期");
            }
        }
        public Visibility 显示要素信息
        {
            get
            {
                return 保证金缴纳方式 == "银行保函" ? Visibility.Visible : Visibility.Collapsed;
            }
        }



        #endregion

        #endregion

        #region 绑定基本信息

        /// <summary>
        /// After base handling, an incoming change of 联合体名称 to text that differs from the generated
        /// name marks the name as edited by hand. Exceptions here are logged but not shown.
        /// </summary>
        protected override void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                base.OnPropertyChanged(sender, e);
                // When SumErrorCount assigns the generated name, the comparison is equal, so that
                // assignment never sets the manual flag.
                if (e.PropertyName == "联合体名称" && 联合体名称 != 模板生成联合体名称)
                {
                    DataModel<Model>.Current.投标信息.是否手动修改过联合体名称 = true;
                }
            }
            catch (Exception ex)
            {
                ServiceManager.LogError(ex);
            }

        }

        #endregion

        /// <summary>
        /// 错误项计数
        /// </summary>
        /// <returns></returns>
        public override int SumErrorCount()
        {
            // While the page is bound and the name has not been edited by hand, it is regenerated
            // before counting, so validation sees the current member list.
            if (IsBinded && DataModel<Model>.Current.投标信息.是否手动修改过联合体名称 == false)
            {
                联合体名称 = 模板生成联合体名称;
            }
            int count = 0;
            if (是否联合体投标 == "是")
            {
                foreach (ConsortiumBid item in 联合体列表)
                {
                    // Each member is checked only for its 单位名称.
                    count += item.SumValidateErrors(new List<string> { "单位名称" });
                }
                count += base.SumValidateErrors(new List<string> { "联合体名称" });
                ErrorMsg = "";
                // Groups members by name and ignores empty names. For example, names 甲, 甲 and ""
                // form one group of two, which sets the message and adds exactly 1 however many
                // duplicates exist.
                var dp = 联合体列表.GroupBy(p => p.单位名称).Where(g => g.Count() > 1 && !String.IsNullOrEmpty(g.Key));
                if (dp.Count() > 0) ErrorMsg = "单位名称不能重复，请修改";
                if (!String.IsNullOrEmpty(ErrorMsg))
                {
                    count += 1;
                }
            }
            else
            {
                // Without a consortium, only 投标单位名称 is validated.
                count += SumValidateErrors(new List<string> { "投标单位名称" });
            }
            // Quote errors are counted on every call, whichever branch ran.
            count += 投标多报价列表.SumErrorCount();
            if (DataModel<Model>.Current.项目信息扩展.是否需要投标保证金)
            {
                count += SumValidateErrors(new List<string> { "保证金缴纳方式" });
                if (保证金缴纳方式 == "银行保函")
                {
                    count += SumValidateErrors(new List<string> { "保单号", "保函号", "出函机构", "出函机构经办人", "出函机构经办人联系电话", "经办人姓名", "经办人电话"
                    , "保函金额", "保证金金额", "保函有效期" });
                }
            }
            return count;
        }


    }

    /// <summary>
    /// A concrete quote editor that binds the generic base's list to the current data model's
    /// 投标多报价列表, read again on each access.
    /// </summary>
    public class CPM_投标多报价编辑 : IPM_投标多报价编辑<G7投标报价项>
    {
        public override System.Collections.ObjectModel.ObservableCollection<G7投标报价项> 投标多报价列表
        {
            get
            {
                return DataModel<Model>.Current.投标多报价列表;
            }
        }
    }


}

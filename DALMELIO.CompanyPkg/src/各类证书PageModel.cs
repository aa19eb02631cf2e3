/*
 * Page model for 各类证书. It filters the base class's AllDatas into ResultDatas by keyword when
 * SearchCommand runs, and it always reports zero errors.
 */
using DALMELIO.Framework;
using DALMELIO.Framework.Controls;
using static DALMELIO.Framework.ServiceManager;
using System;
using System.Linq;
using System.Windows.Input;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    ///  各类证书 逻辑
    /// </summary>
    public class 各类证书PageModel : WpfQYKCheckedAndLinkPageModel<QYK企业质量_环境_安全健康管管理体系>
    {
        /// <summary>
        /// 初始化  页面实体
        /// </summary>
        /// <param name="list">企业空间 数据库 永久链接目标数据源集合 建议使用静态数据源无需request更新</param>
        public 各类证书PageModel(G7QYKCollection<QYK企业质量_环境_安全健康管管理体系> list) : base(list)
        {
        }
        public ICommand SearchCommand
        {
            // A new RelayCommand is built on every get, and it can always execute.
            get { return new RelayCommand(_executeAction, () => true); }
        }
        public override int SumErrorCount()
        {
            return 0;
        }

        void _executeAction(object sender)
        {
            try
            {
                // A parameter that is not a string becomes null and matches every entry.
                var keyWords = (sender as string)?.Trim();
                ResultDatas.Clear();
                foreach (var d in this.AllDatas)
                {
                    // An empty keyword keeps every entry. Otherwise 证书名称 must contain the keyword,
                    // case-sensitively, and a null name is dropped. For example, "ISO" keeps
                    // "ISO9001" but not "iso9001".
                    if ((!string.IsNullOrEmpty(keyWords) && d.证书名称?.Contains(keyWords)==true) || string.IsNullOrEmpty(keyWords))
                    {
                        ResultDatas.Add(d);
                    } 
                }
            }
            catch (Exception ex)
            {
                // After a failure, ResultDatas may be left partly filled.
                ServiceManager.LogAndShow(ex);
            }
        }
    }
}

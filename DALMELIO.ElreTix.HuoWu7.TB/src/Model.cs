/*
 * Model is the data area for a bid file. It holds project, bidder, quote, template, bill and
 * guarantee data as settable properties, along with flags for enterprise-library sync, conversion
 * and generation and the path of the last generated file. Its constructor subscribes to
 * DataModel.PropertyChanged and clears 是否已转换 whenever one of six named document or signing
 * properties changes, so conversion must run again.
 */
using DALMELIO.BidderPkg;
using DALMELIO.Framework;
using System;
using System.Collections.ObjectModel;

namespace DALMELIO.ElreTix.HuoWu7.TB
{
    /// <summary>
    /// 系统数据区
    /// </summary>
    public class Model : DataModel<Model>
    {
        public Model()
        {
            // The handler is attached once for each constructed instance. Names are matched
            // exactly, and any other property change leaves 是否已转换 as it is.
            DataModel.PropertyChanged += (sender, e) =>
            {
                if (e.PropertyName.Equals("商务文件") || e.PropertyName.Equals("是否触发重新签章") || e.PropertyName.Equals("清单是否已经签章")
                    || e.PropertyName.Equals("投标清单") || e.PropertyName.Equals("技术文件") || e.PropertyName.Equals("资格审查文件"))
                {
                    //文件发生改变,需要重新做一遍转换处理
                    this.是否已转换 = false;
                }
            };
        }
        #region 新增文件

        /// <summary>
        /// 项目基本信息
        /// </summary>
        public DALMELIO.ElreTix.HuoWu7.TB.ProjectInfo 项目信息
        {
            get;
            set;
        }

        /// <summary>
        /// 项目信息扩展 and 要素信息 start as new instances, while 项目信息 and 投标信息 stay null until they are
        /// assigned.
        /// </summary>
        public ProjectInfoEx 项目信息扩展 { get; set; } = new ProjectInfoEx();

        /// <summary>
        /// 开标一览表的信息
        /// </summary>
        public ObservableCollection<BidOpening> 开标一览表
        {
            get;
            set;
        }

        /// <summary>
        /// 3-1标段信息
        /// </summary>
        public ObservableCollection<BidInfo> 标段信息列表
        {
            get;
            set;
        }

        /// <summary>
        /// 投标报价
        /// </summary>
        public ObservableCollection<G7投标报价项> 投标多报价列表
        {
            get;
            set;
        }

        /// <summary>
        /// 商务符合性审查及响应情况表
        /// </summary>
        public ObservableCollection<TemplateNode> 商务文件
        {
            get;
            set;
        }

        /// <summary>
        /// 资格审查条件
        /// </summary>
        public ObservableCollection<TemplateNode> 资格审查文件
        {
            get;
            set;
        }
        /// <summary>
        /// 技术文件
        /// </summary>
        public ObservableCollection<TemplateNode> 技术文件
        {
            get;
            set;
        }
        /// <summary>
        /// 标书制作工具版本
        /// </summary>
        public String 招标工具版本
        {
            get;
            set;
        }

        /// <summary>
        /// 标书唯一性，UUID
        /// </summary>
        public String 招标标书唯一标识
        {
            get;
            set;
        }

        /// <summary>
        /// 投标清单数据
        /// </summary>
        public ObservableCollection<BQItem> 投标清单
        {
            get;
            set;
        }

        /// <summary>
        /// 清单信息
        /// </summary>
        public BQInfo 清单信息
        {
            get;
            set;
        }
        /// <summary>
        /// 企业库是否已同步
        /// </summary>
        public bool 企业库是否已同步
        {
            // Starts false and is changed only by assignment.
            get; set;
        } = false;
        /// <summary>
        /// 投标人信息
        /// </summary>
        public BidderInfo 投标信息
        {
            get;
            set;
        }
        public 投标保函要素信息 要素信息 { get; set; } = new 投标保函要素信息();

        /// <summary>
        /// 投标企业信息
        /// </summary>
        public ObservableCollection<投标企业信息> 投标企业信息 { get; set; }

        /// <summary>
        /// 文档是否已转换为签章用的 PDF（文档改变后复位）
        /// </summary>
        public bool 是否已转换 { get; set; }

        /// <summary>
        /// 是否已生成投标文件
        /// </summary>
        public bool 是否已生成 { get; set; }

        /// <summary>
        /// 最后一次生成的投标文件路径
        /// </summary>
        public string 最后一次标书位置 { get; set; }
        #endregion
    }

}

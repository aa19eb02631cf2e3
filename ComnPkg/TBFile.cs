/*
 * Plain data holders for a bid's file list, element key/value details, extension columns and each
 * bidder's materials, all string properties with no logic. 企业材料 owns a list of 材料信息, and each 材料信息
 * owns a list of child 材料信息, so materials form a tree of any depth; 文件信息 has no members.
 */
using System.Collections.ObjectModel;

namespace DALMELIO.ElreTix.ComnPkg
{
    /// <summary>
    /// 投标文件列表中的一个文件（TB.xml 的 BiaoShu/TBFiles）
    /// </summary>
    public class TBFile
    {
        public string 投标文件名 { get; set; }
        public string 投标文件类型 { get; set; }
        public string 文件 { get; set; }
        public string 文件HASH { get; set; }
        public string 文件全名 { get; set; }
        public string 文件目录结构 { get; set; }
        public string 文件签名信息 { get; set; }
        public string 文件类型 { get; set; }
        public string 签名公钥 { get; set; }
    }

    /// <summary>
    /// 要素信息明细
    /// </summary>
    public class TBExtInfoMX
    {
        public string Xh { get; set; }
        public string Key { get; set; }
        public string Value { get; set; }
        public string KeyExt { get; set; }
        public string KeyType { get; set; }
    }

    public class 扩展信息
    {
        public string 列名称 { get; set; }
        public string 单位 { get; set; }
        public string 类别 { get; set; }
        public string 列内容 { get; set; }
    }

    /// <summary>
    /// 一个投标企业的材料
    /// </summary>
    public class 企业材料
    {
        public string 企业名称 { get; set; }
        public string 唯一标识 { get; set; }
        /// <summary>
        /// Initialised to an empty ObservableCollection, so a new 企业材料 can take items at once and
        /// bound lists are notified of each addition.
        /// </summary>
        public ObservableCollection<材料信息> 材料信息 { get; set; } = new ObservableCollection<材料信息>();
    }

    public class 材料信息
    {
        public string 资料名称 { get; set; }
        public string 名字 { get; set; }
        public string 资料类型 { get; set; }
        public string 唯一标识 { get; set; }
        public string 有效期 { get; set; }
        public string 文件ID { get; set; }
        public string 文件GUID { get; set; }
        /// <summary>
        /// Each node starts with its own empty child list; a leaf is a node whose list stays empty.
        /// </summary>
        public ObservableCollection<材料信息> 子材料信息 { get; set; } = new ObservableCollection<材料信息>();
    }

    /// <summary>
    /// 文件结构列表的一项
    /// </summary>
    public class 文件信息
    {
    }
}

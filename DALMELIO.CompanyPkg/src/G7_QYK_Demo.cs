/*
 * Fills the shared G7QYK.企业 collection with two sample enterprises and a fixed tree of child
 * records under each. The single static method adds the two enterprises and then finds each one
 * again by its exact title. It then fills that enterprise's child collections: qualifications,
 * litigation and arbitration, project leaders and managers (each with their own certificate
 * lists), credit, other bid materials, financial years, authorised agents and past contracts.
 * Nothing is returned. The only effect is to change the shared collection and the objects it
 * holds, so the result depends on what that collection already held when the method ran.
 */
using DALMELIO.Framework;
using System.Linq;

namespace DALMELIO.CompanyPkg
{
    /// <summary>
    /// Holds no state of its own. Everything it builds is attached to the shared G7QYK.企业
    /// collection and stays reachable only through it.
    /// </summary>
    public static class G7_QYK_Demo
    {

        /// <summary>
        /// Calling this twice is not harmless. Each call adds two more enterprises, and the lookups
        /// below take the first title match. If the collection enumerates in insertion order, a
        /// second call therefore hangs all its child rows on the enterprises from the first call,
        /// doubling their lists, while the newly added enterprises stay empty.
        /// </summary>
        public static void InitDatas()
        {
            // These two titles must differ from each other and match the strings searched for just
            // below. If a title here is renamed without changing its lookup, FirstOrDefault
            // returns null and the first Add on that node throws NullReferenceException.
            G7QYK.企业.Add(new QYK企业 { 企业库标题 = "示例科技股份有限公司" });
            G7QYK.企业.Add(new QYK企业 { 企业库标题 = "示范公司（施工）" });

            // FirstOrDefault with an exact string comparison picks the first record whose title
            // matches. An enterprise with the same title that was already in the collection would
            // therefore receive every child row instead of the one just added.
            var node0 = G7QYK.企业.FirstOrDefault(p => p.企业库标题 == "示例科技股份有限公司");
            var node1 = G7QYK.企业.FirstOrDefault(p => p.企业库标题 == "示范公司（施工）");

            #region 业绩

            // Only the first row of this list fills the expiry and source-address fields. The
            // others leave them unassigned, so the list mixes filled and empty optional fields.
            node0.企业资质.Add(new QYK企业资质 { 材料名称 = "基本账户开户许可证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/", 是否选中 = new g7bool(true) });
            // This is the only qualification row of this enterprise whose selection flag is built
            // with Edit set to false. Every other row uses the plain constructor.
            node0.企业资质.Add(new QYK企业资质 { 材料名称 = "组织机构代码证", 是否选中 = new g7bool(true) { Edit = false } });
            node0.企业资质.Add(new QYK企业资质 { 材料名称 = "企业营业执照", 是否选中 = new g7bool(true) });
            node0.企业资质.Add(new QYK企业资质 { 材料名称 = "国家税务登记证", 是否选中 = new g7bool(true) });
            node0.企业资质.Add(new QYK企业资质 { 材料名称 = "地方税务登记证", 是否选中 = new g7bool(true) });
            // The leading digits of these material names run 4, 5, 2, 1, 3, 7 in insertion order.
            // Sorting the strings by name would give 1, 2, 3, 4, 5, 7, so insertion order and name
            // order differ for this enterprise.
            node1.企业资质.Add(new QYK企业资质 { 材料名称 = "4基本账户开户许可证", 是否选中 = new g7bool(true) });
            node1.企业资质.Add(new QYK企业资质 { 材料名称 = "5组织机构代码证", 是否选中 = new g7bool(true) });
            node1.企业资质.Add(new QYK企业资质 { 材料名称 = "2企业营业执照", 是否选中 = new g7bool(true) });
            node1.企业资质.Add(new QYK企业资质 { 材料名称 = "1国家税务登记证", 是否选中 = new g7bool(true) });
            node1.企业资质.Add(new QYK企业资质 { 材料名称 = "3地方税务登记证", 是否选中 = new g7bool(true) });
            node1.企业资质.Add(new QYK企业资质 { 材料名称 = "7市场准入资料", 是否选中 = new g7bool(true) });


            // The type field of these rows appears in three states: a set value, an empty string,
            // and never assigned (the last row), which keeps whatever the type starts it with.
            // Only this first row carries an occurrence date.
            node0.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 发生日期 = "2020-02-01", 类型 = "诉讼", 材料名称 = "诉讼1", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/", 是否选中 = new g7bool(true) });
            node0.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 类型 = "诉讼", 材料名称 = "诉讼2", 是否选中 = new g7bool(true) { Edit = false } });
            node0.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 类型 = "", 材料名称 = "诉讼3", 是否选中 = new g7bool(true) });
            node0.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 类型 = "仲裁", 材料名称 = "仲裁2", 是否选中 = new g7bool(true) });
            node0.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 材料名称 = "仲裁5", 是否选中 = new g7bool(true) });
            node1.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 类型 ="诉讼", 材料名称 = "诉讼11", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/", 是否选中 = new g7bool(true) });
            // This is the only litigation row in either enterprise that fills the explanation
            // text. It also has Edit set to false on its selection flag, like one row in the first
            // enterprise's list.
            node1.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 类型 = "诉讼", 诉讼仲裁说明 = "诉讼仲裁说明诉讼仲裁说明", 材料名称 = "诉讼8", 是否选中 = new g7bool(true) { Edit = false } });
            node1.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 类型 = "", 材料名称 = "仲裁1", 是否选中 = new g7bool(true) });
            node1.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 类型 = "仲裁", 材料名称 = "仲裁2", 是否选中 = new g7bool(true) });
            node1.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 材料名称 = "仲裁5", 是否选中 = new g7bool(true) });
            node1.诉讼仲裁.Add(new QYK企业诉讼仲裁 { 材料名称 = "仲裁6", 是否选中 = new g7bool(true) });

            // Every project leader in both enterprises gets a selection flag of false, while every
            // project manager further down gets true. Only this first person has an identity
            // number.
            node0.项目负责人.Add(new QYK人员 { 姓名 = "张三", 身份证号 = "120878199001011065", 是否选中 = new g7bool(false) });
            // Last() returns the person added on the line above. Each run of Last() calls must
            // therefore follow its Add directly. Putting another Add in between would move the
            // following certificates, titles, awards and qualifications onto the wrong person.
            node0.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "身份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "学历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目负责人.Last().职称情况.Add(new QYK人员职称 { 职称 = "职称1" });
            node0.项目负责人.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项名称1" });
            node0.项目负责人.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书名称1" });
            // This person sets a source address on the person object itself, not only on the
            // attached certificate.
            node0.项目负责人.Add(new QYK人员 { 姓名 = "李四", 是否选中 = new g7bool(false), 获取地址 = "https://www.baidu.com/" });
            node0.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "学历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目负责人.Last().职称情况.Add(new QYK人员职称 { 职称 = "职称2" });
            node0.项目负责人.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项名称2" });
            node0.项目负责人.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书名称2" });
            node0.项目负责人.Add(new QYK人员 { 姓名 = "王武", 是否选中 = new g7bool(false) });
            node0.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "学历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目负责人.Last().职称情况.Add(new QYK人员职称 { 职称 = "职称2" });
            node0.项目负责人.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项名称2" });
            node0.项目负责人.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书名称2" });
            // These two people get no child entries, so their certificate, title, award and
            // qualification lists stay as the type creates them.
            node0.项目负责人.Add(new QYK人员 { 姓名 = "赵柳", 是否选中 = new g7bool(false) });
            node0.项目负责人.Add(new QYK人员 { 姓名 = "张三3", 是否选中 = new g7bool(false) });

            // The second enterprise repeats the same leader pattern, with child entries added
            // through Last() in the same way. The last two people get only one identity attachment
            // each and no titles, awards or qualifications.
            node1.项目负责人.Add(new QYK人员 { 姓名 = "张三2", 是否选中 = new g7bool(false) });
            node1.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "身份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "学历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目负责人.Last().职称情况.Add(new QYK人员职称 { 职称 = "职称1" });
            node1.项目负责人.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项名称1" });
            node1.项目负责人.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书名称1" });
            node1.项目负责人.Add(new QYK人员 { 姓名 = "李四2", 是否选中 = new g7bool(false) });
            node1.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "身份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目负责人.Last().职称情况.Add(new QYK人员职称 { 职称 = "职称2" });
            node1.项目负责人.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项名称2" });
            node1.项目负责人.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书名称2" });
            node1.项目负责人.Add(new QYK人员 { 姓名 = "王武2", 是否选中 = new g7bool(false) });
            node1.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "身份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目负责人.Last().职称情况.Add(new QYK人员职称 { 职称 = "职称2" });
            node1.项目负责人.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项名称2" });
            node1.项目负责人.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书名称2" });
            node1.项目负责人.Add(new QYK人员 { 姓名 = "赵柳2", 是否选中 = new g7bool(false) });
            node1.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "身份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目负责人.Add(new QYK人员 { 姓名 = "张三22", 是否选中 = new g7bool(false) });
            node1.项目负责人.Last().基本证件.Add(new QYK附件 { 材料名称 = "身份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });


            // Managers follow the same Add-then-Last() pattern as the leaders above, so the same
            // ordering rule applies. Their material and title strings are variants of the leader
            // strings rather than the same text.
            node0.项目管理人员.Add(new QYK人员 { 姓名 = "管张三", 是否选中 = new g7bool(true) });
            node0.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "管身份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "管学历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目管理人员.Last().职称情况.Add(new QYK人员职称 { 职称 = "管职称1" });
            node0.项目管理人员.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "管奖项名称1" });
            node0.项目管理人员.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "管证书名称1" });
            // This is the only manager in this enterprise whose selection flag is built with Edit
            // set to false. The second enterprise has exactly one such manager as well.
            node0.项目管理人员.Add(new QYK人员 { 姓名 = "管李四", 是否选中 = new g7bool(true) { Edit = false } });
            node0.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "学管历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目管理人员.Last().职称情况.Add(new QYK人员职称 { 职称 = "职管称2" });
            node0.项目管理人员.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖管项名称2" });
            node0.项目管理人员.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证管书名称2" });



            node0.项目管理人员.Add(new QYK人员 { 姓名 = "管王武", 是否选中 = new g7bool(true) });
            node0.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "学管历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node0.项目管理人员.Last().职称情况.Add(new QYK人员职称 { 职称 = "职管称2" });
            node0.项目管理人员.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖管项名称2" });
            node0.项目管理人员.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证管书名称2" });
            node0.项目管理人员.Add(new QYK人员 { 姓名 = "管赵柳", 是否选中 = new g7bool(true) });
            node0.项目管理人员.Add(new QYK人员 { 姓名 = "管张三3", 是否选中 = new g7bool(true) });

            node1.项目管理人员.Add(new QYK人员 { 姓名 = "管张三2", 是否选中 = new g7bool(true) });
            node1.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "身管份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "学管历证书", 有效期 = "2099-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目管理人员.Last().职称情况.Add(new QYK人员职称 { 职称 = "职管称1" });
            node1.项目管理人员.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项管名称1" });
            node1.项目管理人员.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书管名称1" });
            node1.项目管理人员.Add(new QYK人员 { 姓名 = "管李四2", 是否选中 = new g7bool(true) { Edit = false } });
            node1.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "身管份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目管理人员.Last().职称情况.Add(new QYK人员职称 { 职称 = "职管称2" });
            node1.项目管理人员.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项管名称2" });
            node1.项目管理人员.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书管名称2" });
            node1.项目管理人员.Add(new QYK人员 { 姓名 = "管王武2", 是否选中 = new g7bool(true) });
            node1.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "身管份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            node1.项目管理人员.Last().职称情况.Add(new QYK人员职称 { 职称 = "职管称2" });
            node1.项目管理人员.Last().获奖情况.Add(new QYK人员获奖情况 { 奖项名称 = "奖项管名称2" });
            node1.项目管理人员.Last().执业资格.Add(new QYK人员执业资格 { 证书名称 = "证书管名称2" });
            node1.项目管理人员.Add(new QYK人员 { 姓名 = "管赵柳2", 是否选中 = new g7bool(true) });
            node1.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "身份管证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });
            // This name also appears among the second enterprise's project leaders. The two are
            // separate objects, so changing one does not change the other.
            node1.项目管理人员.Add(new QYK人员 { 姓名 = "张三22", 是否选中 = new g7bool(true) });
            node1.项目管理人员.Last().基本证件.Add(new QYK附件 { 材料名称 = "身管份证", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/" });

            // Each credit row's material name equals the material name of one row in the
            // other-bid-materials list built below for the same enterprise. For example, the
            // second row of each list here shares one value. Change both together if that pairing
            // should still hold.
            node0.企业信誉.Add(new QYK企业信誉 { 发生日期 = "2020-12-31", 项目名称 = "北交项目aaa", 情况说明 = "已中标", 材料名称 = "其他投标证明材料111aaabb", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/", 是否选中 = new g7bool(true) });
            node0.企业信誉.Add(new QYK企业信誉 { 发生日期 = "2019-12-31", 项目名称 = "北交项目bbb", 情况说明 = "未中标", 材料名称 = "其他投标证明材料2cccbbdd", 是否选中 = new g7bool(true) { Edit = false } });
            node0.企业信誉.Add(new QYK企业信誉 { 发生日期 = "2018-12-31", 项目名称 = "北交项目ccc", 情况说明 = "已中标", 材料名称 = "其他投标证明材料3ddddd", 是否选中 = new g7bool(true) });
            node1.企业信誉.Add(new QYK企业信誉 { 发生日期 = "2020-12-31", 项目名称 = "北交项目ddd", 情况说明 = "未中标", 材料名称 = "其他投标证明材料11bbb", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/", 是否选中 = new g7bool(true) });
            node1.企业信誉.Add(new QYK企业信誉 { 发生日期 = "2019-12-31", 项目名称 = "北交项目eee", 情况说明 = "未中标", 材料名称 = "其他投标证明材料8eee", 是否选中 = new g7bool(true) { Edit = false } });
            node1.企业信誉.Add(new QYK企业信誉 { 发生日期 = "2018-12-31", 项目名称 = "北交项目fff", 情况说明 = "已中标", 材料名称 = "其他投标证明材料1fff", 是否选中 = new g7bool(true) });

            // In each row the 名称 value differs from the 材料名称 value. It is 材料名称 that matches the
            // credit rows above, not 名称.
            node0.其他投标证明材料.Add(new QYK企业其他投标证明材料 { 名称 = "其他投标证明材料111", 材料名称 = "其他投标证明材料111aaabb", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/", 是否选中 = new g7bool(true) });
            node0.其他投标证明材料.Add(new QYK企业其他投标证明材料 { 名称 = "其他投标证明材料222", 材料名称 = "其他投标证明材料2cccbbdd", 是否选中 = new g7bool(true) { Edit = false } });
            node0.其他投标证明材料.Add(new QYK企业其他投标证明材料 { 名称 = "其他投标证明材料333", 材料名称 = "其他投标证明材料3ddddd", 是否选中 = new g7bool(true) });
            node1.其他投标证明材料.Add(new QYK企业其他投标证明材料 { 名称 = "其他投标证明材料444", 材料名称 = "其他投标证明材料11bbb", 有效期 = "2020-12-31", 获取地址 = "https://www.baidu.com/", 是否选中 = new g7bool(true) });
            node1.其他投标证明材料.Add(new QYK企业其他投标证明材料 { 名称 = "其他投标证明材料555", 材料名称 = "其他投标证明材料8eee", 是否选中 = new g7bool(true) { Edit = false } });
            node1.其他投标证明材料.Add(new QYK企业其他投标证明材料 { 名称 = "其他投标证明材料666", 材料名称 = "其他投标证明材料1fff", 是否选中 = new g7bool(true) });

            // 附件 = { ... } is a nested collection initializer. It does not assign a new list; it
            // calls Add on the list the property already returns. The type must therefore create
            // that list itself, or this statement throws NullReferenceException.
            node0.财务状况.Add(new QYK企业财务状况
            {
                序号 = "1",
                年份 = "2020",
                说明 = "说明备注2020",
                获取地址 = "http://www.baidu.com",
                附件 =
                {
                    new QYK附件{ 序号 = "1", 材料名称 = "材料111", 有效期 = "2019-12-0", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "2", 材料名称 = "材料222", 有效期 = "2019-12-1", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "3", 材料名称 = "材料333", 有效期 = "2019-12-2", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // Both financial records of this enterprise use 序号 "1", and both of the other
            // enterprise's records use "2", so the field does not identify a record. The
            // attachment numbers 4 to 6 continue from the 1 to 3 of the previous record instead of
            // starting again. This record also sets no source address of its own.
            node0.财务状况.Add(new QYK企业财务状况
            {
                序号 = "1",
                年份 = "2019",
                说明 = "说明备注2019",
                附件 =
                {
                    new QYK附件{ 序号 = "4", 材料名称 = "材料444", 有效期 = "2019-12-3", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "5", 材料名称 = "材料555", 有效期 = "2019-12-4", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "6", 材料名称 = "材料666", 有效期 = "2019-12-5", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // This record has no source address or selection flag of its own, while each of its
            // three attachments has both.
            node1.财务状况.Add(new QYK企业财务状况
            {
                序号 = "2",
                年份 = "2020",
                说明 = "说明备注2020",
                附件 =
                {
                    new QYK附件{ 序号 = "1", 材料名称 = "材料666", 有效期 = "2019-12-0", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "2", 材料名称 = "材料888", 有效期 = "2019-12-1", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "3", 材料名称 = "材料999", 有效期 = "2019-12-2", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // This is the only financial record that sets its own selection flag; the other three
            // leave it unassigned. Its attachments reuse the material names of the first
            // enterprise's second record.
            node1.财务状况.Add(new QYK企业财务状况
            {
                序号 = "2",
                年份 = "2019",
                说明 = "说明备注2019",
                获取地址 = "http://www.baidu.com",
                是否选中 = new g7bool(true),
                附件 =
                {
                    new QYK附件{ 序号 = "4", 材料名称 = "材料444", 有效期 = "2019-12-3", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "5", 材料名称 = "材料555", 有效期 = "2019-12-4", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "6", 材料名称 = "材料666", 有效期 = "2019-12-5", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // All four authorised agents share one identity number string, so it cannot be used as
            // a key to tell them apart. Agent 序号 starts again at "1" for each enterprise, and
            // attachment numbers again run from 1 to 6 across the two agents.
            node0.授权委托人.Add(new QYK企业授权委托人
            {
                序号 = "1",
                姓名 = "张三",
                身份证号 = "130533169810042651",
                获取地址 = "http://www.baidu.com",
                附件 =
                {
                    new QYK附件{ 序号 = "1", 材料名称 = "材料111", 有效期 = "2019-12-0", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "2", 材料名称 = "材料222", 有效期 = "2019-12-1", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "3", 材料名称 = "材料333", 有效期 = "2019-12-2", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            node0.授权委托人.Add(new QYK企业授权委托人
            {
                序号 = "2",
                姓名 = "李四",
                身份证号 = "130533169810042651",
                附件 =
                {
                    new QYK附件{ 序号 = "4", 材料名称 = "材料444", 有效期 = "2019-12-3", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "5", 材料名称 = "材料555", 有效期 = "2019-12-4", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "6", 材料名称 = "材料666", 有效期 = "2019-12-5", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // As in the first enterprise, only the first agent sets a source address on the agent
            // object itself.
            node1.授权委托人.Add(new QYK企业授权委托人
            {
                序号 = "1",
                姓名 = "赵四",
                身份证号 = "130533169810042651",
                获取地址 = "http://www.baidu.com",
                附件 =
                {
                    new QYK附件{ 序号 = "1", 材料名称 = "材料666", 有效期 = "2019-12-0", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "2", 材料名称 = "材料888", 有效期 = "2019-12-1", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "3", 材料名称 = "材料999", 有效期 = "2019-12-2", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            node1.授权委托人.Add(new QYK企业授权委托人
            {
                序号 = "2",
                姓名 = "王五",
                身份证号 = "130533169810042651",
                附件 =
                {
                    new QYK附件{ 序号 = "4", 材料名称 = "材料444", 有效期 = "2019-12-3", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "5", 材料名称 = "材料555", 有效期 = "2019-12-4", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "6", 材料名称 = "材料666", 有效期 = "2019-12-5", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // Contract amounts are stored as strings, some with two decimal places and some with
            // three, so nothing here fixes their precision. In this record the second attachment
            // has no source address.
            node0.企业业绩.Add(new QYK企业业绩
            {
                序号 = "1",
                项目名称 = "北京地铁13号线改造",
                项目负责人 = "张三",
                合同金额 = "102933.88",
                获取地址 = "http://www.baidu.com",
                附件 =
                {
                    new QYK附件{ 序号 = "1", 材料名称 = "材料111", 有效期 = "2019-12-0", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "2", 材料名称 = "材料222", 有效期 = "2019-12-1", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "3", 材料名称 = "材料333", 有效期 = "2019-12-2", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // Here it is the first attachment that has no source address, and the contract record
            // itself sets none.
            node0.企业业绩.Add(new QYK企业业绩
            {
                序号 = "2",
                项目名称 = "示例二期装饰工程",
                项目负责人 = "赵四",
                合同金额 = "88888.88",
                附件 =
                {
                    new QYK附件{ 序号 = "4", 材料名称 = "材料444", 有效期 = "2019-12-3", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "5", 材料名称 = "材料555", 有效期 = "2019-12-4", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "6", 材料名称 = "材料666", 有效期 = "2019-12-5", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });


            // In this record the third attachment has no source address. The contract record
            // itself does set one, like the first contract of the other enterprise.
            node1.企业业绩.Add(new QYK企业业绩
            {
                序号 = "1",
                项目名称 = "厕所装修",
                项目负责人 = "王五",
                合同金额 = "999.666",
                获取地址 = "http://www.baidu.com",
                附件 =
                {
                    new QYK附件{ 序号 = "1", 材料名称 = "材料666", 有效期 = "2019-12-0", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "2", 材料名称 = "材料888", 有效期 = "2019-12-1", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "3", 材料名称 = "材料999", 有效期 = "2019-12-2", 是否选中 = new g7bool(true) },
                }
            });


            // Only the last of these attachments has a source address, so across the four contract
            // records the attachment without an address is never in the same position twice.
            node1.企业业绩.Add(new QYK企业业绩
            {
                序号 = "2",
                项目名称 = "中日友好医院",
                项目负责人 = "郭六",
                合同金额 = "333.999",
                附件 =
                {
                    new QYK附件{ 序号 = "4", 材料名称 = "材料444", 有效期 = "2019-12-3", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "5", 材料名称 = "材料555", 有效期 = "2019-12-4", 是否选中 = new g7bool(true) },
                    new QYK附件{ 序号 = "6", 材料名称 = "材料666", 有效期 = "2019-12-5", 获取地址 = "http://www.baidu.com", 是否选中 = new g7bool(true) },
                }
            });

             #endregion
        }

    }
}

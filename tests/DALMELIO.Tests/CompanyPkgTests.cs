/*
 * Checks the company-library collection helpers: gathering selected items across companies, bulk
 * checking limited to editable items, carrying selections over to a freshly synced list, the
 * web-space bridge that stores JSON per user and maps it onto a company, and the keyword search of
 * the certificate page. Selection is held in g7bool values. Their Edit flag decides whether a bulk
 * change may touch an item.
 */
using System;
using System.IO;
using System.Linq;
using DALMELIO.CompanyPkg;
using DALMELIO.Framework;
using Newtonsoft.Json;
using Xunit;

namespace DALMELIO.Tests
{
    public class CompanyPkgTests
    {
        /// <summary>
        /// Edit false marks a person whose selection bulk operations must leave alone. The g7bool
        /// converts implicitly to bool in the assertions below.
        /// </summary>
        private static QYK人员 Person(string name, bool selected, bool edit = true) => new QYK人员 { 姓名 = name, 是否选中 = new g7bool(selected) { Edit = edit } };

        [Fact]
        public void ReadSelect_gives_the_chosen_items_of_every_company_stamped_with_it()
        {
            var a = new QYK企业 { 企业名称 = "甲公司" };
            a.项目负责人.Add(Person("张三", true));
            a.项目负责人.Add(Person("李四", false));
            var b = new QYK企业 { 企业名称 = "乙公司" };
            b.项目负责人.Add(Person("王五", true));

            // ReadSelect flattens the chosen list of each company, keeps only selected entries and
            // stamps each with its company's name. The unselected second person of the first
            // company is therefore dropped.
            var chosen = new[] { a, b }.ReadSelect(p => p.项目负责人);
            Assert.Equal(new[] { "张三/甲公司", "王五/乙公司" }, chosen.Select(p => p.姓名 + "/" + p.企业名称));
        }

        [Fact]
        public void Check_all_changes_only_editable_items_and_choices_survive_a_resync()
        {
            var list = new G7QYKCollection<QYK人员> { Person("张三", false), Person("李四", false, edit: false) };
            // The locked item keeps false, so IsAllChecked stays false after check-all. An empty
            // collection also reports false rather than true.
            list.SetIsCheckedTo(true);
            Assert.True(list[0].是否选中);
            Assert.False(list[1].是否选中);
            Assert.False(list.IsAllChecked());
            Assert.False(new G7QYKCollection<QYK人员>().IsAllChecked());

            // The synced list holds a copy that shares the first item's unique id, plus a new item
            // that arrives selected. After the merge the matched copy is selected and the new one
            // is cleared.
            var synced = new G7QYKCollection<QYK人员> { new QYK人员 { 唯一标识 = list[0].唯一标识 }, Person("新人", true) };
            list.MergeQYK_SelectedItem(synced);
            Assert.True(synced[0].是否选中);
            Assert.False(synced[1].是否选中);
        }

        [Fact]
        public void Web_space_bridge_stores_the_json_and_fills_the_company_library()
        {
            // Saved JSON lands under WorkDir in 数字空间, so each run points the solution at a fresh
            // directory.
            ServiceManager.SlnService.CurrentSln.WorkDir = TestFiles.TempDir();
            G7QYK.Init();
            var company = new QYK企业 { 统一社会信用代码 = "91320000TEST" };
            G7QYK.企业.Add(company);
            var changed = 0;
            EventHandler onChanged = (s, e) => changed++;
            G7QYK.Changed += onChanged;
            var adapter = new WebQYKJsObjectAdapter();
            // Before any save the user has no stored data, and the bridge answers with an empty
            // JSON array.
            Assert.Equal("[]", adapter.loadDatasFromNativeDB("u1"));

            var json = JsonConvert.SerializeObject(new WebQY
            {
                creditCode = "91320000TEST",
                checkList = new[]
                {
                    new checkitem { label = "营业执照", children = new[] { new item { id = "y1", label = "营业执照副本", credentialCode = "91320000TEST", credentialFileId = "f1" } }.ToList() },
                    new checkitem { label = "资质证书", children = new[] { new item { id = "z1", label = "建筑业企业资质" } }.ToList() }
                }.ToList()
            });
            // Saving the same JSON twice still leaves single certificate entries, so a save
            // replaces the mapped items rather than appending. Changed is raised once per save,
            // giving the count of 2.
            adapter.saveDatasToNativeDB("u1", json);
            adapter.saveDatasToNativeDB("u1", json);
            G7QYK.Changed -= onChanged;

            Assert.True(File.Exists(Path.Combine(ServiceManager.SlnService.CurrentSln.WorkDir, "数字空间", "QY_u1.json")));
            Assert.Equal(json, adapter.loadDatasFromNativeDB("u1"));
            // The company is matched by creditCode. The 营业执照 group fills 基本证件 and the licence
            // number, and the 资质证书 group fills 企业资质.
            Assert.Equal("营业执照副本", company.基本证件.Single().材料名称);
            Assert.Equal("91320000TEST", company.营业执照号码);
            Assert.Equal("建筑业企业资质", company.企业资质.Single().材料名称);
            Assert.Equal(2, changed);
        }

        [Fact]
        public void Certificate_search_keeps_names_holding_the_keyword()
        {
            var list = new G7QYKCollection<QYK企业质量_环境_安全健康管管理体系>
            {
                new QYK企业质量_环境_安全健康管管理体系 { 证书名称 = "质量管理体系认证" },
                new QYK企业质量_环境_安全健康管管理体系 { 证书名称 = "环境管理体系认证" },
                new QYK企业质量_环境_安全健康管管理体系()
            };
            var page = new 各类证书PageModel(list);
            // The keyword is trimmed before matching, and the nameless certificate does not match.
            // An empty keyword restores all three entries, including the nameless one.
            page.SearchCommand.Execute(" 质量 ");
            Assert.Equal(new[] { "质量管理体系认证" }, page.ResultDatas.Select(p => p.证书名称));
            page.SearchCommand.Execute("");
            Assert.Equal(3, page.ResultDatas.Count);
        }
    }
}

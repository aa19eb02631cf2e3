/*
 * Checks bidder-package page models and rows through their public members only. The selection
 * pages must report a choice exactly when one item is selected, and must recount as items are
 * toggled, removed or added. Rows give errors through the IDataErrorInfo indexer and count them
 * with SumValidateErrors or SumErrorCount, and they stop counting once editing is off. The last
 * test fixes which PropertyChanged names rule rows raise, and in what order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using DALMELIO.BidderPkg;
using Xunit;

namespace DALMELIO.Tests
{
    public class BidderPkgTests
    {
        /// <summary>
        /// Holds two fresh BidInfo rows, which the tests select by index. The opening asserts show
        /// that neither starts selected.
        /// </summary>
        private class 标段选择 : IPM_多标段选择<BidInfo>
        {
            public override ObservableCollection<BidInfo> 标段信息列表 { get; } = new ObservableCollection<BidInfo> { new BidInfo(), new BidInfo() };
        }

        private class 标段组选择 : IPM_多标段组选择<BidGroup>
        {
            public override ObservableCollection<BidGroup> 标段组列表 { get; } = new ObservableCollection<BidGroup>();
        }

        [Fact]
        public void Exactly_one_lot_must_be_chosen_as_the_choices_change()
        {
            var page = new 标段选择();
            Assert.False(page.是否已经选择);
            page.标段信息列表[0].选择状态 = true;
            Assert.True(page.是否已经选择);
            Assert.Equal("", page.ErrorMsg);
            page.标段信息列表[1].选择状态 = true;
            Assert.False(page.是否已经选择);
            Assert.Equal("请选择一个标段（包），并且只能选择一个！", page.ErrorMsg);
            // Removing row 0 leaves row 1 as the only selected row, so the page must recount when
            // the list shrinks, not only when 选择状态 changes.
            page.标段信息列表.RemoveAt(0);
            Assert.True(page.是否已经选择);
            // A row that arrives already selected counts too, so two are selected again.
            page.标段信息列表.Add(new BidInfo { 选择状态 = true });
            Assert.False(page.是否已经选择);
        }

        [Fact]
        public void Exactly_one_lot_group_must_be_chosen()
        {
            var page = new 标段组选择();
            var group = new BidGroup();
            page.标段组列表.Add(group);
            Assert.False(page.是否已经选择);
            group.选择状态 = true;
            Assert.True(page.是否已经选择);
            Assert.Equal("", page.ErrorMsg);
        }

        private static string Error(IDataErrorInfo model, string column) => model[column];

        [Fact]
        public void Bid_opening_content_is_required_and_short_while_editable()
        {
            // 列内容 is unset, and the expected message begins with the row's 列名称, not the property
            // name.
            var row = new BidOpening { 列名称 = "投标总价" };
            Assert.Equal("投标总价不能为空", Error(row, "列内容"));
            row.列内容 = new string('1', 251);
            Assert.Equal("投标总价长度不能超过250", Error(row, "列内容"));
            // With RowEdit false, the same 251-character content counts as zero errors.
            row.RowEdit = false;
            Assert.Equal(0, row.SumValidateErrors(new List<string> { "列内容" }));
        }

        [Fact]
        public void Review_score_is_a_two_decimal_number_above_0_up_to_100_while_editable()
        {
            var item = new EvaluationReviewLinkItem { 分值可编辑 = true, 评审因素 = "资质" };
            foreach (var ok in new[] { "0.5", "100" })
            {
                item.分值 = ok;
                Assert.Equal("", Error(item, "分值"));
            }
            // "" is empty, 0 is not above 0, 100.01 exceeds 100, 1.234 has three decimals and abc
            // is not a number, so each must give some message.
            foreach (var bad in new[] { "", "0", "100.01", "1.234", "abc" })
            {
                item.分值 = bad;
                Assert.NotEqual("", Error(item, "分值"));
            }
            // The loop left "abc" in 分值, so this shows that a score that cannot be edited is not
            // checked at all.
            item.分值可编辑 = false;
            Assert.Equal("", Error(item, "分值"));
            item.评审因素 = new string('因', 501);
            Assert.Equal(1, item.SumValidateErrors(new List<string> { "评审因素", "评审标准" }));
        }

        [Fact]
        public void Rule_upper_bound_must_exceed_lower_and_the_last_row_counts_its_lower_bound()
        {
            var rule = new RuleSetting { 下区间 = "5", 上区间 = "5", 去掉最高数目 = "1", 去掉最低数目 = "1" };
            Assert.Equal("必须大于下区间", Error(rule, "上区间"));
            // The flag passed to SumErrorCount decides whether the equal bounds count: with false
            // they give one error, with true none.
            Assert.Equal(1, rule.SumErrorCount(false));
            Assert.Equal(0, rule.SumErrorCount(true));
            rule.上区间 = "6";
            Assert.Equal(0, rule.SumErrorCount(false));

            // With true, 下区间 14 above 上区间 6 still gives one error, and so does the non-numeric x.
            rule.下区间 = "14";
            Assert.Equal(1, rule.SumErrorCount(true));
            rule.下区间 = "x";
            Assert.Equal(1, rule.SumErrorCount(true));
            rule.去掉最低数目 = "";
            Assert.Equal(2, rule.SumErrorCount(true));

            var rule2 = new RuleSetting2 { 下区间 = "100000", 上区间 = "200000", 去掉最高数目 = "-1", 去掉最低数目 = "0" };
            Assert.Equal(2, rule2.SumErrorCount(false));
        }

        [Fact]
        public void Row_position_flags_notify_their_dependants()
        {
            var rule = new RuleSetting2();
            var raised = new List<string>();
            rule.PropertyChanged += (s, e) => raised.Add(e.PropertyName);
            Assert.True(rule.最后一条);
            rule.CanDelete = true;
            // Assert.Equal compares in order: the flags that depend on CanDelete are raised before
            // CanDelete itself.
            Assert.Equal(new[] { "中间条目", "最后一条", "非最后一条", "CanDelete" }, raised);
            Assert.True(rule.中间条目 && rule.非最后一条);
            raised.Clear();
            rule.CanDelete = false;
            rule.第一条 = true;
            // CanDelete raises all four names again even though it returns to false, and 第一条 comes
            // after 最后一条 and 非最后一条.
            Assert.Equal(new[] { "中间条目", "最后一条", "非最后一条", "CanDelete", "最后一条", "非最后一条", "第一条" }, raised);
            Assert.False(rule.最后一条);

            // 下区间改变时上区间也要重新验证
            raised.Clear();
            rule.下区间 = "3";
            // Here the property's own name comes first and 上区间 follows, the reverse of the
            // position flags.
            Assert.Equal(new[] { "下区间", "上区间" }, raised);
        }
    }
}

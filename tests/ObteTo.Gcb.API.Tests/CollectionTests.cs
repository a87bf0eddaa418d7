/*
 * Checks lookups and table views on API collections. It covers curve groups found by display name,
 * by code or by a guess between id and code, curve definitions reduced to distinct filter rows,
 * rule package display names, and tenor X/Y pairs flattened into rows.
 */
using System.Data;
using System.Linq;
using ObteTo.Gcb.API;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.API.Tests
{
    public class CollectionTests
    {
        /// <summary>
        /// Two groups, with codes EOD and ID, shared by every group test.
        /// </summary>
        private static CurveGroups Groups() => new CurveGroups { new CurveGroup { Code = "EOD", Name = "End of day" }, new CurveGroup { Code = "ID", Name = "Intraday" } };

        [Fact]
        public void CurveGroups_FindByDisplayName_UsesTheCodeInParentheses()
        {
            var groups = Groups();
            // The code is taken from inside the parentheses and matched ignoring case, so "(id)"
            // finds ID.
            Assert.Equal("ID", groups.Find("Whatever (id)", FindByMethod.DisplayName).Code);
        }

        [Fact]
        public void CurveGroups_FindByCode_SkipsTheExcludedGroup()
        {
            var groups = Groups();
            Assert.Equal("EOD", groups.Find("eod", FindByMethod.Code).Code);
            // The last argument is an id to skip, and skipping the only match gives null.
            Assert.Null(groups.Find("eod", FindByMethod.Code, groups[0].Id));
        }

        [Fact]
        public void CurveGroups_FindByOtherMethod_GuessesIdOrCode()
        {
            var groups = Groups();
            Assert.Same(groups[1], groups.Find(groups[1].Id.ToString(), FindByMethod.Type));
            // With any other method, the text is tried both as an id and as a code.
            Assert.Same(groups[1], groups.Find("ID", FindByMethod.Type));
        }

        [Fact]
        public void CurveDefinitionInfos_ToFilterTable_OneTrimmedRowPerCombination()
        {
            var defs = new CurveDefinitionInfos
            {
                new CurveDefinitionInfo { Category = "Power", Product = "Peak", Commodity = "Gas", MarketBasis = "X " },
                new CurveDefinitionInfo { Category = "power", Product = "peak", Commodity = "gas", MarketBasis = "x " },
                new CurveDefinitionInfo { Category = "Power", Product = "Base", Commodity = "Gas", MarketBasis = "X" },
            };
            var rows = defs.ToFilterTable().Rows.Cast<DataRow>().Select(r => string.Join(".", r.ItemArray)).ToArray();
            // Case and trailing spaces are ignored when comparing. The first spelling is kept,
            // trimmed, and rows keep the order in which they were first seen.
            Assert.Equal(new[] { "Power.Peak.Gas.X", "Power.Base.Gas.X" }, rows);
        }
            [Theory]
        [InlineData("Pricing", "Price rules")]
        [InlineData("Spreads", "Spreads")]
        [InlineData("Unknown", "Unknown")]
        public void RulePackageInfos_GetDisplayName_IsTheDescriptionWhenGiven(string name, string expected)
        {
            // A blank description counts as none, so Spreads shows its name, and an unknown name
            // comes back unchanged.
            var packages = new RulePackageInfos { new RulePackageInfo { Name = "Pricing", Description = "Price rules" }, new RulePackageInfo { Name = "Spreads", Description = " " } };
            Assert.Equal(expected, packages.GetDisplayName(name));
        }
            [Fact]
        public void StatisticsTenorXYArrays_ToDataTable_PairsXAndYUpToTheShorter()
        {
            var tenors = new StatisticsTenorXYArrays
            {
                new StatisticsTenorXYArray { Tenor = "1M", X = new[] { 1d, 2d, 3d }, Y = new[] { 10d, 20d } },
                new StatisticsTenorXYArray { Tenor = "2M", X = new[] { 1d }, Y = new double[0] },
            };
            var rows = tenors.ToDataTable().Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray)).ToArray();
            // 1M has three X values and two Y values, so it gives two rows; 2M has no Y values and
            // gives no row.
            Assert.Equal(new[] { "1M 1 10", "1M 2 20" }, rows);
        }
    }
}

using System;
using System.Linq;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Holiday rules as calendars and date ranges use them: ORD (nth weekday), LAST (last
    // weekday), ACT (fixed day with weekend shifts) and the Easter-based complex codes.
    public class HolidayRuleTests
    {
        [Fact]
        public void OrdinalRuleGivesTheNthWeekdayOfTheMonth()
        {
            // 4th Thursday (weekday 5, Sunday = 1) of November.
            var rule = new HolidayRule("ORD:4:5:11:1:9999:1:0:0");
            Assert.Equal(HolidayRuleKind.Ordinal, rule.Kind);
            Assert.Equal(new DateTime(2024, 11, 28), rule.GetRuleDate(2024));
            Assert.Equal(new DateTime(2025, 11, 27), rule.GetRuleDate(2025));
        }

        [Fact]
        public void LastRuleGivesTheLastWeekdayOfTheMonth()
        {
            // Last Monday (weekday 2) of May.
            var rule = new HolidayRule("LAST:2:5:1:9999:1:0:0");
            Assert.Equal(new DateTime(2024, 5, 27), rule.GetRuleDate(2024));
            Assert.Equal(new DateTime(2025, 5, 26), rule.GetRuleDate(2025));
        }

        [Fact]
        public void ActualRuleShiftsAWeekendDate()
        {
            // 25 December, moved 2 days on a Saturday and 1 day on a Sunday.
            var rule = new HolidayRule("ACT:25:12:2:1:0:1:9999:1:0");
            Assert.Equal(new DateTime(2024, 12, 25), rule.GetRuleDate(2024)); // Wednesday
            Assert.Equal(new DateTime(2021, 12, 27), rule.GetRuleDate(2021)); // Saturday
            Assert.Equal(new DateTime(2022, 12, 26), rule.GetRuleDate(2022)); // Sunday
            Assert.Equal(new DateTime(2022, 12, 25), rule.GetRuleDate(2022, HolidayRuleOption.IgnoreOffset));
        }

        [Fact]
        public void EasterBasedRulesFollowEasterSunday()
        {
            // Easter Sunday 2024 is 31 March, 2025 is 20 April.
            Assert.Equal(new DateTime(2024, 3, 29), new HolidayRule("GF").GetRuleDate(2024));
            Assert.Equal(new DateTime(2024, 4, 1), new HolidayRule("EM").GetRuleDate(2024));
            Assert.Equal(new DateTime(2024, 5, 20), new HolidayRule("WM").GetRuleDate(2024));
            Assert.Equal(new DateTime(2025, 4, 21), new HolidayRule("EM").GetRuleDate(2025));
        }

        [Fact]
        public void RangeAndRepeatsLimitTheYears()
        {
            // 1st Monday of January, 2000 to 2010, every 4 years.
            var rule = new HolidayRule("ORD:1:2:1:2000:2010:4:0");
            Assert.Equal(new DateTime(2004, 1, 5), rule.GetRuleDate(2004));
            Assert.Equal(DateTime.MinValue, rule.GetRuleDate(2005));
            Assert.Equal(DateTime.MinValue, rule.GetRuleDate(2012));
            Assert.Equal(new DateTime(2012, 1, 2), rule.GetRuleDate(2012, HolidayRuleOption.IgnoreRange));
        }

        [Fact]
        public void RuleStringRoundTrips()
        {
            const string text = "ORD:4:5:11:1990:2030:1:1:0";
            Assert.Equal(text, new HolidayRule(text).RuleString);
        }

        [Fact]
        public void RulesTextGivesTheSortedHolidaysOfAYear()
        {
            var rules = new HolidayRules("ACT:25:12:2:1:0;GF;EM;XYZ:1");
            Assert.Equal(3, rules.Count); // the unknown code is skipped
            var dates = rules.GetRuleDates(2022);
            Assert.Equal(new[] { new DateTime(2022, 4, 15), new DateTime(2022, 4, 18), new DateTime(2022, 12, 26) }, dates.Select(d => d.Date).ToArray());
        }
    }
}

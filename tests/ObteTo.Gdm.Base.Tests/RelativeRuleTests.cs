/*
 * Resolves relative date expressions through RelativeRules.TryParse and compares them with dates
 * built from DateTime.Today. Each expected value therefore moves with the day the tests run. One
 * case goes through a stock range preset and one through a plain date text.
 */
using System;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Relative date rules as the range presets use them ("this month", "last year"...).
    public class RelativeRuleTests
    {
        /// <summary>
        /// Fails the test, naming the expression, when TryParse returns false; otherwise it returns
        /// the resolved date.
        /// </summary>
        static DateTime Resolve(string expression)
        {
            Assert.True(RelativeRules.TryParse(expression, out DateTime result), expression);
            return result;
        }

        [Fact]
        public void SettingPartsGivesTheStartOfThisMonth()
        {
            var today = DateTime.Today;
            // Starts from today, then sets the day to 1 and the time to zero.
            Assert.Equal(new DateTime(today.Year, today.Month, 1), Resolve("T+D1h0m0s0"));
        }

        [Fact]
        public void DayPastTheMonthEndIsCutToTheLastDay()
        {
            var today = DateTime.Today;
            var last = new DateTime(today.Year, today.Month, DateTime.DaysInMonth(today.Year, today.Month), 23, 59, 59);
            // A day of 31 is cut to the month's length, for example 30 April 23:59:59 in April.
            Assert.Equal(last, Resolve("T+D31h23m59s59"));
        }

        [Fact]
        public void CountsMoveTheDateBeforePartsAreSet()
        {
            var today = DateTime.Today;
            // -1Y first moves back a year; then the month and day are set to 1, giving the start
            // of last year.
            Assert.Equal(new DateTime(today.Year - 1, 1, 1), Resolve("T-1YM1D1h0m0s0"));
            // -1D with no day value moves back one day, and h0m0s0 sets midnight.
            Assert.Equal(today.AddDays(-1), Resolve("T-1Dh0m0s0"));
        }

        [Fact]
        public void QuarterRuleGivesTheFirstDayOfThisQuarter()
        {
            var today = DateTime.Today;
            // Gives the quarter's first month, for example August: (8 - 1) / 3 = 2, 2 * 3 + 1 = 7,
            // which is July.
            Assert.Equal(new DateTime(today.Year, (today.Month - 1) / 3 * 3 + 1, 1), Resolve("TQD1h0m0s0"));
        }

        [Fact]
        public void StockPresetIsFoundByNameAndResolves()
        {
            var preset = RangePreset.GetRangePreset("last month");
            Assert.True(preset.IsStock);
            Assert.Equal("LastMonth", preset.Code);
            // The preset's Range holds a start and an end separated by '/'; only the start part is
            // resolved.
            var start = preset.Range.Substring(0, preset.Range.IndexOf('/'));
            var month = DateTime.Today.AddMonths(-1);
            Assert.Equal(new DateTime(month.Year, month.Month, 1), Resolve(start));
        }

        [Fact]
        public void PlainDateIsReadAsItIs()
        {
            // Plain dates are read in day-month-year order.
            Assert.Equal(new DateTime(2024, 3, 15), Resolve("15-03-2024"));
        }
    }
}

/*
 * Parses cron texts and checks the values each field expands to, the next matching time and the
 * rejection of text that is not a rule.
 */
using System;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Cron rules as schedules use them: second minute hour day month weekday [year].
    public class CronRuleTests
    {
        [Fact]
        public void WeekdayRangeIsReadByName()
        {
            var rule = new CronRule("0 30 9 ? * MON-FRI *");
            Assert.True(rule.IsValid());
            // Weekdays count from Sunday as 1, so MON-FRI gives 2 to 6.
            Assert.Equal(new[] { 2, 3, 4, 5, 6 }, rule.GetIntervals(CronRulePart.Weekday));
            Assert.Equal(new[] { 30 }, rule.GetIntervals(CronRulePart.Minute));
        }

        [Fact]
        public void NextDateSkipsTheWeekend()
        {
            var rule = new CronRule("0 30 9 ? * MON-FRI *");
            // Friday 15 March 2024 after 09:30 gives Monday 18 March at 09:30.
            Assert.Equal(new DateTime(2024, 3, 18, 9, 30, 0), rule.GetNextRuleDate(new DateTime(2024, 3, 15, 10, 0, 0)));
            // Before 09:30 on a weekday, that same day's 09:30 is next.
            Assert.Equal(new DateTime(2024, 3, 15, 9, 30, 0), rule.GetNextRuleDate(new DateTime(2024, 3, 15, 8, 0, 0)));
        }

        [Fact]
        public void IncrementGivesEveryStep()
        {
            var rule = new CronRule("0 5/15 * * * ? *");
            // The minutes start at 5 and step by 15, stopping before 60.
            Assert.Equal(new[] { 5, 20, 35, 50 }, rule.GetIntervals(CronRulePart.Minute));
        }

        [Fact]
        public void BadRuleIsNotValid()
        {
            // SetRule returns false when the text cannot be read as a rule.
            Assert.False(new CronRule("0 30 9 ? * MON-FRI *").SetRule("every day at nine"));
        }
    }
}

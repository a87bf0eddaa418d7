/*
 * Builds RangeUri objects from a frequency code and day-month-year start and end texts. It checks
 * the frequency read, the snapped bounds and, through SeriesIndexer.GetIndexes, the dates laid
 * out. One case checks averaged scale-up across a NaN gap.
 */
using System;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gdm.Base.Tests
{
    // Date ranges of series requests: frequency, start and end, and the dates they lay out.
    public class RangeUriTests
    {
        [Fact]
        public void DailyRangeCoversEveryDayToTheEndOfTheLastOne()
        {
            var range = new RangeUri("D:1", "", "01-01-2024", "31-01-2024");
            Assert.Equal(FrequencyMethod.Daily, range.FrequencyMethod);
            // The end bound is moved to the last second of its day.
            Assert.Equal(new DateTime(2024, 1, 31, 23, 59, 59), range.ToDate);
            var dates = SeriesIndexer.GetIndexes(range);
            Assert.Equal(31, dates.Length);
            // Index dates fall at midnight; index 30 is the 31st day.
            Assert.Equal(new DateTime(2024, 1, 31), dates[30]);
        }

        [Fact]
        public void BusinessRangeLeavesOutWeekends()
        {
            // March 2024 has 21 weekdays; the last one is Friday 29 March.
            var range = new RangeUri("DB:1", "", "01-03-2024", "31-03-2024");
            Assert.Equal(21, SeriesIndexer.GetIndexes(range).Length);
            // The end snaps back from Sunday 31 March to the last business day.
            Assert.Equal(new DateTime(2024, 3, 29, 23, 59, 59), range.ToDate);
        }

        [Fact]
        public void QuarterlyRangeSnapsToTheWholeQuarter()
        {
            var range = new RangeUri("MQ:1", "", "15-05-2024", "15-05-2024");
            Assert.Equal(FrequencyMethod.Quarterly, range.FrequencyMethod);
            // 15 May lies in the second quarter, so the bounds widen to 1 April and to the end of
            // 30 June.
            Assert.Equal(new DateTime(2024, 4, 1), range.FromDate);
            Assert.Equal(new DateTime(2024, 6, 30, 23, 59, 59), range.ToDate);
        }

        [Fact]
        public void AveragedScaleUpRestartsItsCountAfterAGap()
        {
            // After the NaN, 2 and 3 average to 2.5, whereas averaging all three values would give
            // 2.
            Assert.Equal(2.5, RescalerBase.ScaleUp(ScaleMethod.Averaged, new[] { 1d, double.NaN, 2d, 3d }, RescalingOption.None));
        }
    }
}

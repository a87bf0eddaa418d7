using System;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The date/time picker gives back the start value cut to the parts asked for, kept within the
    // criteria's limits, and OK stores it as the manager's selection.
    public class PickDateTimeTests
    {
        private static readonly DateTime Start = new DateTime(2024, 3, 15, 10, 20, 30);

        private static DateTime Pick(DateTimeCriteria criteria, DateTimePart parts, out CommonDialogs manager)
        {
            manager = new CommonDialogs();
            using (var frm = new frmPickDateTime(manager, criteria, parts))
            {
                frm.Show();
                var value = frm.GetValue();
                frm.AcceptButton.PerformClick();
                return value;
            }
        }

        [Fact]
        public void ValueIsCutToThePartsAsked()
        {
            Assert.Equal(Start, Pick(new DateTimeCriteria(Start), DateTimePart.DateTime, out _));
            Assert.Equal(Start.Date, Pick(new DateTimeCriteria(Start), DateTimePart.Date, out _));
            Assert.Equal(new DateTime(2024, 3, 15, 10, 20, 0), Pick(new DateTimeCriteria(Start), DateTimePart.YearMonthDayHourMinute, out _));
            // An exact date keeps the given time although only the day is shown.
            Assert.Equal(Start, Pick(new DateTimeCriteria(Start), DateTimePart.Date | DateTimePart.ExactDateTime, out _));
        }

        [Fact]
        public void ValueStaysWithinTheLimits()
        {
            var criteria = new DateTimeCriteria(Start, new DateTime(2024, 4, 1), new DateTime(2024, 4, 30), null);
            Assert.Equal(new DateTime(2024, 4, 1), Pick(criteria, DateTimePart.DateTime, out _));
        }

        [Fact]
        public void OkStoresTheSelection()
        {
            var value = Pick(new DateTimeCriteria(Start), DateTimePart.DateTime, out var manager);
            Assert.Equal(value, manager.SelStartDate);
            Assert.Equal(value, manager.SelEndDate);
        }
    }
}

/*
 * Checks how OnDatePicker normalises the dates it offers and keeps its selection limited to them.
 */
using System;
using ObteTo.Gdm.Controls;
using Xunit;

namespace ObteTo.Gdm.Controls.Tests
{
    public class OnDatePickerTests
    {
        /// <summary>
        /// Three consecutive days, so D2 can be left out between the other two.
        /// </summary>
        private static readonly DateTime D1 = new DateTime(2024, 1, 2), D2 = new DateTime(2024, 1, 3), D3 = new DateTime(2024, 1, 4);

        [Fact]
        public void RangeIsDistinctDaysOldestFirstAndOnlyOfferedDatesSelect()
        {
            var picker = new OnDatePicker();

            picker.Values = new[] { D3, D1.AddHours(9), D1 };
            picker.SelectedValues = new[] { D3, D2 };

            // D1 at 09:00 and D1 count as one day, the list is sorted oldest first, and D2 was
            // never offered.
            Assert.Equal(new[] { D1, D3 }, picker.Values);
            // D2 is not offered, so it is dropped from the selection.
            Assert.Equal(new[] { D3 }, picker.SelectedValues);
        }

        [Fact]
        public void OverlayKeepsTheSelectedDatesStillOfferedWhileSetRangeClearsThem()
        {
            var picker = new OnDatePicker();
            picker.SetRange(new[] { D1, D2, D3 });
            picker.SelectedValues = new[] { D1, D3 };

            picker.OverlayRange(new[] { D2, D3 });
            // D1 is no longer offered and leaves the selection, while D3 stays.
            Assert.Equal(new[] { D3 }, picker.SelectedValues);

            picker.SetRange(new[] { D2, D3 });
            Assert.Empty(picker.SelectedValues);
            // With nothing selected, SelectedValue is the default DateTime.
            Assert.Equal(default(DateTime), picker.SelectedValue);
        }
    }
}

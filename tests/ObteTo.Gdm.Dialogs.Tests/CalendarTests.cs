/*
 * Opens the calendar dialog on a date criteria and presses OK. One case checks what is stored in
 * the manager's selection. The other checks that a callback which handles the selection stops it
 * from being stored and leaves the dialog without a result.
 */
using System;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // The calendar dialog opens on the criteria's start, kept within its limits; OK stores the
    // selected days, unless the callback takes them.
    public class CalendarTests
    {
        [Fact]
        public void SelectedDaysAreStoredOnOk()
        {
            var manager = new CommonDialogs();
            // The start, 15 March, lies before the limits of 1 to 30 April, so the dialog opens on
            // 1 April.
            var criteria = new DateTimeCriteria(new DateTime(2024, 3, 15), new DateTime(2024, 4, 1), new DateTime(2024, 4, 30), null);
            using (var frm = new frmCalendar(manager, criteria))
            {
                frm.Show();
                frm.btnOK.PerformClick();
                Assert.Equal(DialogResult.OK, frm.DialogResult);
            }
            // A single day is selected, so the start and the end are both 1 April.
            Assert.Equal(new DateTime(2024, 4, 1), manager.SelStartDate.Date);
            Assert.Equal(new DateTime(2024, 4, 1), manager.SelEndDate.Date);
        }

        [Fact]
        public void HandledSelectionIsNotStored()
        {
            var manager = new CommonDialogs();
            DateTime offered = default;
            // The callback receives the selected date in WParam; setting Handled makes the dialog
            // store nothing.
            manager.Callback = (sender, e) => { offered = (DateTime)e.WParam; e.Handled = true; };
            using (var frm = new frmCalendar(manager, new DateTimeCriteria(new DateTime(2024, 3, 15))))
            {
                frm.Show();
                frm.btnOK.PerformClick();
                // A handled OK leaves the result at None.
                Assert.Equal(DialogResult.None, frm.DialogResult);
            }
            Assert.Equal(new DateTime(2024, 3, 15), offered.Date);
            Assert.Equal(default(DateTime), manager.SelStartDate);
        }
    }
}

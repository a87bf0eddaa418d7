using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The calendar viewer pane, on connect, lists the server's calendars: quoting ones in the
    /// first list, rollover and holiday ones in the second, each after a blank entry, the
    /// "default" calendar in neither; a calendar type's uri selects its calendar.
    /// </summary>
    public class CalendarViewTests
    {
        [Fact]
        public void ConnectedViewerListsTheCalendarsAndShowsTheOneAsked()
        {
            using (var ide = new IdeStart())
            using (var view = new frmCalendarView())
            {
                view.Initialize(ide.App.Types);
                ide.Connect();
                // The calendars the server sent (the stand-in sends none).
                CalendarInfo.SyncCalendars(new[]
                {
                    new CalendarInfo(CalendarBaseType.Quoting, "LME", "London Metal Exchange", "weekdays", null),
                    new CalendarInfo(CalendarBaseType.Quoting, "default", "Default", "weekdays", null),
                    new CalendarInfo(CalendarBaseType.Holiday, "UKH", "UK Holidays", "weekdays", null),
                    new CalendarInfo(CalendarBaseType.Rollover, "MROLL", "Monthly Roll", "weekdays", null),
                });
                view.Connected();

                Assert.Equal(new[] { "", "London Metal Exchange (LME)" }, view.cmbQuoting.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(3, view.cmbRollover.Items.Count);
                Assert.Equal(0, view.cmbQuoting.SelectedIndex);

                view.ShowCalendar("calendartype://LME");

                Assert.Equal("London Metal Exchange (LME)", view.cmbQuoting.SelectedItem.ToString());
                Assert.Equal(0, view.cmbRollover.SelectedIndex);
            }
        }

        [Fact]
        public void AHolidayCalendarDroppedAsAStringArrayIsShownInTheSecondList()
        {
            using (var ide = new IdeStart())
            using (var view = new frmCalendarView())
            {
                view.Initialize(ide.App.Types);
                ide.Connect();
                CalendarInfo.SyncCalendars(new[] { new CalendarInfo(CalendarBaseType.Holiday, "UKH", "UK Holidays", "weekdays", null) });
                view.Connected();

                var data = new DataObject(new[] { "calendartype://UKH" });
                var over = new DragEventArgs(data, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                typeof(Control).GetMethod("OnDragOver", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { over });
                Assert.Equal(DragDropEffects.Copy, over.Effect);

                // The view then asks the server for the rollover dates, which it refuses for the licence.
                var refused = Record.Exception(() => typeof(Control).GetMethod("OnDragDrop", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, new object[] { over }));
                Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, refused?.InnerException?.GetAPIError());
                Assert.Equal("UK Holidays (UKH)", view.cmbRollover.SelectedItem.ToString());
            }
        }
    }
}

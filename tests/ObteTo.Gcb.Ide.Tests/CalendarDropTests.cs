/*
 * Drives the calendar viewer's private drag handlers by reflection. A calendar is registered and
 * loaded first. A drag-over with a uri list is then checked for the effect it sets, and a drop for
 * the calendar it selects.
 */
using System.Reflection;
using System.Windows.Forms;
using ObteTo.Gdm.Base;
using Xunit;

namespace ObteTo.Gcb.Ide.Tests
{
    /// <summary>
    /// The calendar viewer takes a list of uris dragged onto it (a string array): the drag is
    /// accepted and the list's calendar is shown.
    /// </summary>
    public class CalendarDropTests
    {
        private static void Call(frmCalendarView view, string method, params object[] args)
            => typeof(frmCalendarView).GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(view, args);

        [Fact]
        public void DroppedUriListShowsItsCalendar()
        {
            using (var view = new frmCalendarView())
            {
                // Registered before LoadCalendars so that the viewer has this calendar to list.
                CalendarInfo.SyncCalendars(new[] { new CalendarInfo(CalendarBaseType.Holiday, "UKH", "UK Holidays", "weekdays", null) });
                Call(view, "LoadCalendars");
                var uris = new DataObject(new[] { "model://Energy/Brent", "calendartype://UKH" });

                // Effect starts as None, so a Copy afterwards was set by the handler.
                var over = new DragEventArgs(uris, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.None);
                Call(view, "frmCalendarView_DragOver", view, over);
                Assert.Equal(DragDropEffects.Copy, over.Effect);

                Call(view, "frmCalendarView_DragDrop", view, new DragEventArgs(uris, 0, 0, 0, DragDropEffects.Copy, DragDropEffects.Copy));
                // The list shows a calendar as its name with its code in brackets.
                Assert.Equal("UK Holidays (UKH)", view.cmbQuoting.SelectedItem?.ToString());
            }
        }
    }
}

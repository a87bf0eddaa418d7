using ObteTo.Gdm.API;
using ObteTo.Gdm.Ide;
using Xunit;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The events pane (extended mode) lists the notifications the IDE gets, newest first: the
    /// user shows with the address it came from (blank when either is missing), long details are
    /// cut to 299 characters and "..."; clearing empties it.
    /// </summary>
    public class EventsTests
    {
        [Fact]
        public void EventsPaneListsNotificationsNewestFirst()
        {
            using (var pane = new frmEvents())
            {
                pane.Initialize();
                pane.Show();
                pane.AddEvent(new Notification { Entity = "WebSocket", Action = "Sent", Username = "ann", Details = new string('x', 400) }.AsReadOnly());
                pane.AddEvent(new Notification { Entity = "Model", Action = "Update", Uri = "model://7", Username = "ann", IPAddress = "10.0.0.7", Details = "price" }.AsReadOnly());

                var rows = pane.dgEvents.Rows;
                Assert.Equal(2, pane.dgEvents.RowCount);
                Assert.Equal("Update", rows[0].Cells[0].Value);
                Assert.Equal("model://7", rows[0].Cells[3].Value);
                Assert.Equal("ann (10.0.0.7)", rows[0].Cells[4].Value);
                Assert.Equal("price", rows[0].Cells[6].FormattedValue);
                Assert.Null(rows[1].Cells[4].Value);
                Assert.Equal(new string('x', 299) + "...", rows[1].Cells[6].FormattedValue);

                pane.ClearEvents();
                Assert.Equal(0, pane.dgEvents.RowCount);
            }
        }
    }
}

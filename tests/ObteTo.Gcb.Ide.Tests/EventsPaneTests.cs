using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gcb.Ide.Tests
{
    /// <summary>
    /// The extended IDE's events pane: each logged notification (socket traffic, relayed server
    /// notifications) is a row, the newest on top; clearing empties it.
    /// </summary>
    public class EventsPaneTests
    {
        [Fact]
        public void NewestEventIsOnTopUntilCleared()
        {
            using (var pane = new frmEvents())
            {
                pane.Initialize();
                pane.AddEvent(new Notification { Entity = "WebSocket", Action = "Sent", Details = "register" }.AsReadOnly());
                pane.AddEvent(new Notification { Entity = "Curve", Action = "Updated", Details = "curve://BRENT" }.AsReadOnly());

                Assert.Equal(2, pane.dgEvents.RowCount);
                Assert.Equal("Updated", pane.dgEvents.Rows[0].Cells["Action"].Value);
                Assert.Equal("curve://BRENT", pane.dgEvents.Rows[0].Cells["Details"].Value);
                Assert.Equal("WebSocket", pane.dgEvents.Rows[1].Cells["Entity"].Value);

                pane.ClearEvents();
                Assert.Equal(0, pane.dgEvents.RowCount);
            }
        }
    }
}

/*
 * Sends one ServerStatus message through the form's IMsgProcessor interface and checks that it
 * raises both the server-status event and the general message event, each exactly once.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>An add-in window passes a server status to its message listeners.</summary>
    public class IdeFormExtMessageTests
    {
        [Fact]
        public void ServerStatusReachesTheMessageListenersOnce()
        {
            using (var form = new IdeFormExt())
            {
                int statuses = 0, messages = 0;
                form.IdeServerStatus += (s, e) => statuses++;
                form.IdeMessage += (s, e) => messages++;

                ((IMsgProcessor)form).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.ServerStatus, new ConnectionStatusEventArgs(ConnectionStatus.Online)));

                // A count of two for either event would mean the message was dispatched twice.
                Assert.Equal(1, statuses);
                Assert.Equal(1, messages);
            }
        }
    }
}

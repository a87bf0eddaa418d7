/*
 * Raises events on IdeFormExt and counts the handler calls. A ServerStatus message is sent through
 * IMsgProcessor, and a notification is raised through the non-public RaiseIdeNotification, which
 * the test calls by reflection.
 */
using System.Reflection;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    /// <summary>The plug-in's IDE window passes server messages and notifications to its listeners.</summary>
    public class IdeFormTests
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

                // One ServerStatus message raises IdeServerStatus once and IdeMessage once, not
                // twice.
                Assert.Equal(1, statuses);
                Assert.Equal(1, messages);
            }
        }

        [Fact]
        public void AHandlerThatUnsubscribesItselfLetsTheOthersRun()
        {
            using (var form = new IdeFormExt())
            {
                int calls = 0;
                NotificationEventHandler once = null;
                once = (s, e) => { calls++; form.IdeNotification -= once; };
                form.IdeNotification += once;
                form.IdeNotification += (s, e) => calls++;

                typeof(IdeFormExt).GetMethod("RaiseIdeNotification", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { this, new NotificationEventArgs(new Notification()) });

                // The first handler removes itself while the event is being raised, yet the second
                // handler still runs, so each of them counts once.
                Assert.Equal(2, calls);
            }
        }
    }
}

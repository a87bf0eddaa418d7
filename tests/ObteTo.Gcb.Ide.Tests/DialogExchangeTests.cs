using System.Windows.Forms;
using Ixbetia.WinACL;
using Xunit;

namespace ObteTo.Gcb.Ide.Tests
{
    /// <summary>
    /// The IDE manager's dialog exchange (IDialogs): a result clears the shown info, anything but
    /// OK counts as cancelled, the pending callback is handed over once, an abort holds until the
    /// next reset.
    /// </summary>
    public class DialogExchangeTests
    {
        [Fact]
        public void ResultCallbackAndAbortFollowTheExchange()
        {
            var manager = new IdeManager();
            IDialogs dialogs = manager;
            Assert.True(manager.Canceled);

            manager.Title = "Connect";
            manager.Description = "Pick a server";
            dialogs.DialogResult = DialogResult.OK;
            Assert.False(manager.Canceled);
            Assert.Equal(string.Empty, manager.Title);
            Assert.Equal(string.Empty, manager.Description);
            dialogs.DialogResult = DialogResult.Yes;
            Assert.True(manager.Canceled);

            DialogActionEventHandler callback = (s, e) => { };
            manager.Callback = callback;
            Assert.True(manager.HasCallback);
            Assert.Same(callback, manager.AcquireCallback());
            Assert.Null(manager.AcquireCallback());

            manager.Abort();
            Assert.True(manager.Aborted);
            manager.Reset();
            Assert.False(manager.Aborted);
            Assert.True(manager.Canceled);
        }
    }
}

using System.Collections.Generic;
using System.Windows.Forms;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// A command sent through the IDE's message routing (IdeForm as IMsgDispatcher): the MDI
    /// container gets it first, then its MDI children when asked for; a form's command handlers
    /// run in order and stop at the first one that handles the command.
    /// </summary>
    public class CommandRoutingTests
    {
        [Fact]
        public void CommandGoesToContainerThenChildrenAndStopsWhenHandled()
        {
            using (var main = new IdeForm { IsMdiContainer = true })
            using (var child = new IdeForm { MdiParent = main })
            {
                var calls = new List<string>();
                main.IdeCmdExecute += (s, e) => calls.Add("main:" + e.CmdId);
                child.IdeCmdExecute += (s, e) => { calls.Add("child:" + e.CmdId); e.Handled = true; };
                child.IdeCmdExecute += (s, e) => calls.Add("child-late");

                var cmd = new IdeCmdExecuteEventArgs(42);
                ((IMsgDispatcher)main).SendMessage(this, new IdeMsgEventArgs(IdeMsg.CmdExecute, IdeMsgOption.MdiChildren, cmd));
                Assert.Equal(new[] { "main:42", "child:42" }, calls);
                Assert.True(cmd.Handled);

                // Without the MdiChildren option only the container hears the command.
                calls.Clear();
                ((IMsgDispatcher)main).SendMessage(this, new IdeMsgEventArgs(IdeMsg.CmdExecute, IdeMsgOption.None, new IdeCmdExecuteEventArgs(7)));
                Assert.Equal(new[] { "main:7" }, calls);

                // A message with no event of its own goes to the IdeMessage fallback and is cancelled.
                IdeMsgEventArgs seen = null;
                main.IdeMessage += (s, e) => seen = e;
                var other = ((IMsgDispatcher)main).SendMessage(this, new IdeMsgEventArgs(IdeMsg.Refresh));
                Assert.Same(other, seen);
                Assert.True(other.Cancel);
            }
        }
    }
}

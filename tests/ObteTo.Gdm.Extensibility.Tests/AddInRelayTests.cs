/*
 * Checks that an IdeHandler initialized with a shell whose MdiOwner is an IdeForm receives the
 * CmdExecute messages sent to that form. It hears them only when it was built for menu commands,
 * and it stops hearing them once uninitialized.
 */
using System.Collections.Generic;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// An add-in (IdeHandler) hears the shell owner's commands once initialized, when it asked for
    /// menu or task commands, and no longer after it is uninitialized.
    /// </summary>
    public class AddInRelayTests
    {
        /// <summary>
        /// A shell whose owner form is the one the commands are sent to.
        /// </summary>
        private sealed class Shell : IdeCom
        {
            public Shell(IdeForm owner) { MdiOwner = owner; }
        }

        private sealed class AddIn : IdeHandler
        {
            public AddIn(IdeComMsg msg) : base(msg) { }
        }

        private static void Send(IdeForm owner, int cmdId)
        {
            ((IMsgHandler)owner).SendMessage(owner, owner, new IdeMsgEventArgs(IdeMsg.CmdExecute, new IdeCmdExecuteEventArgs(cmdId)));
        }

        [Fact]
        public void AddInHearsOwnerCommandsWhileInitialized()
        {
            using (var owner = new IdeForm())
            {
                var shell = new Shell(owner);
                var heard = new List<int>();
                // This one is built for menu commands; the Folders one shows that other requests
                // bring no commands.
                var addIn = new AddIn(IdeComMsg.Menus);
                var folders = new AddIn(IdeComMsg.Folders);
                var initialized = false;
                addIn.IdeInitialized += (s, e) => initialized = addIn.Initialized;
                addIn.IdeCmdExecute += (s, e) => heard.Add(e.CmdId);
                folders.IdeCmdExecute += (s, e) => heard.Add(-e.CmdId);

                ((IHandler)addIn).Initialize(shell, null);
                ((IHandler)folders).Initialize(shell, null);
                // True means Initialized is already set when IdeInitialized is raised.
                Assert.True(initialized);
                Send(owner, 5);

                ((IHandler)addIn).Uninitialize();
                Send(owner, 6);

                // Only 5 is heard: the Folders add-in would have added -5, and 6 was sent after
                // Uninitialize.
                Assert.Equal(new[] { 5 }, heard);
                Assert.False(addIn.Initialized);
            }
        }
    }
}

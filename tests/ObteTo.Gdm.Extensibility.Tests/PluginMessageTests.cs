using System.Collections.Generic;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// A plug-in (IdePlugin) connected by the host: it keeps its info, hears the commands routed
    /// to it, keeps the ids it registered, and drops every message once it is unloading.
    /// </summary>
    public class PluginMessageTests
    {
        private sealed class TestPlugin : IdePlugin
        {
            protected override void OnStartup() { }
            protected override void OnShutdown(int reason) { }
        }

        [Fact]
        public void PluginHearsCommandsUntilUnloaded()
        {
            var plugin = new TestPlugin();
            var info = new PluginInfo("Test", typeof(TestPlugin));
            ((IPlugin)plugin).Initialize(null, null, info);
            Assert.True(plugin.Initialized);
            Assert.Same(info, ((IPlugin)plugin).Info);

            ((IMsgHandler)plugin).AddActions(new[] { 3, 4 });
            Assert.True(((IMsgHandler)plugin).HasAction(4));
            Assert.False(((IMsgHandler)plugin).HasAction(5));

            var heard = new List<int>();
            ((IMsgHandler)plugin).IdeCmdExecute += (s, e) => heard.Add(e.CmdId);
            ((IMsgProcessor)plugin).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.CmdExecute, new IdeCmdExecuteEventArgs(11)));

            ((IHandler)plugin).Uninitialize();
            ((IMsgProcessor)plugin).ProcessMessage(this, new IdeMsgEventArgs(IdeMsg.CmdExecute, new IdeCmdExecuteEventArgs(12)));

            Assert.Equal(new[] { 11 }, heard);
            Assert.True(plugin.IsUnloading);
            Assert.False(plugin.Initialized);
        }
    }
}

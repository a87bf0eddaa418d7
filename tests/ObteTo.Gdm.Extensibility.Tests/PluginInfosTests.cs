using System.Linq;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    /// <summary>
    /// The IDE's plug-in list: LoadAll loads the plug-ins marked to load on start-up, stopping at
    /// the first failure unless silent; unloading clears the connect-error flag; a restart unloads
    /// and loads again.
    /// </summary>
    public class PluginInfosTests
    {
        private sealed class TestPlugin : PluginInfo
        {
            private readonly bool _CanLoad;
            private bool _Running;
            public int Loads;

            public TestPlugin(string name, bool onStartup, bool canLoad) : base(name, name + " plug-in", null)
            {
                LoadOnStartup = onStartup;
                _CanLoad = canLoad;
            }

            public override bool IsRunning => _Running;
            public override bool Load() { Loads++; _Running = _CanLoad; return _CanLoad; }
            public override bool Unload(int reason) { _Running = false; return true; }
        }

        [Fact]
        public void StartupPluginsLoadUnloadAndRestart()
        {
            var a = new TestPlugin("a", true, true);
            var b = new TestPlugin("b", true, false);
            var c = new TestPlugin("c", true, true);
            var d = new TestPlugin("d", false, true);
            var plugins = new PluginInfos<TestPlugin> { a, b, c, d };

            // Not silent: the failing plug-in b stops the loading before c.
            Assert.True(plugins.LoadAll(false));
            Assert.Equal(new[] { 1, 1, 0, 0 }, plugins.Select(p => p.Loads));

            // Silent: every start-up plug-in not yet running is tried; d is never loaded.
            plugins.LoadAll(true);
            Assert.Equal(new[] { 1, 2, 1, 0 }, plugins.Select(p => p.Loads));
            Assert.True(c.IsRunning);

            c.ErrorOnConnect = true;
            Assert.True(plugins.Unload(c, 0));
            Assert.False(c.IsRunning);
            Assert.False(c.ErrorOnConnect);
            Assert.False(plugins.Unload(c, 0));

            Assert.True(plugins.Restart(a));
            Assert.Equal(2, a.Loads);
            Assert.False(plugins.Restart(d));
        }
    }
}

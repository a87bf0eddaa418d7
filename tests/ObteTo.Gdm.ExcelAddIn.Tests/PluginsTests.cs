using System;
using System.IO;
using System.Linq;
using Microsoft.Win32;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // An Excel plug-in as the add-in's plug-in list loads it from the registry.
    [GdmExtension("5E1F0C2A-7B7C-4C53-9A51-3B0D2B1E7A10", ProductKind.DataManager)]
    public sealed class TestPlugin : ExcelPlugin
    {
        public static TestPlugin Last;
        public bool Initialized2, RibbonBuilt, Started, Disposed;

        public TestPlugin() { Last = this; }

        protected override void OnInitialize() => Initialized2 = HasIdeExcel && HasIdeApp;
        protected override void InitializeRibbon() => RibbonBuilt = true;
        protected override void OnStartup() => Started = true;
        protected override void OnShutdown(int reason) => Started = false;
        protected override void Dispose() => Disposed = true;
    }

    // The add-in lists the Excel plug-ins registered for the current user, creates and initializes
    // them when it loads, starts them only once connected with a licence, and releases them when it unloads.
    public class PluginsTests : IDisposable
    {
        const string Key = @"Software\ObteTo\GDM6\Xla\Plugins";

        public PluginsTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            string dll = Path.GetFileName(typeof(TestPlugin).Assembly.Location);
            using (var k = Registry.CurrentUser.CreateSubKey(Key + @"\Test"))
            {
                k.SetValue("AssemblyName", dll);
                k.SetValue("ClassName", typeof(TestPlugin).FullName);
                k.SetValue("Name", "Test plug-in");
                k.SetValue("Flags", "1");
            }
            using (var k = Registry.CurrentUser.CreateSubKey(Key + @"\NoClass"))
                k.SetValue("AssemblyName", dll);
            using (var k = Registry.CurrentUser.CreateSubKey(Key + @"\Gone"))
            {
                k.SetValue("AssemblyName", "NoSuch.Plugin.dll");
                k.SetValue("ClassName", "NoSuch.Plugin");
            }
        }

        public void Dispose() => Registry.CurrentUser.DeleteSubKeyTree(Key, false);

        [Fact]
        public void PluginLifecycle()
        {
            var plugins = new Plugins();

            // Entries without a class, or whose file is not in the bin folder, are not listed.
            var plugin = Assert.Single(plugins);
            Assert.Equal("5E1F0C2A-7B7C-4C53-9A51-3B0D2B1E7A10", plugin.Id);
            Assert.True(plugin.LoadOnStartup);

            plugins.InitializeAll();
            var handle = TestPlugin.Last;
            Assert.Same(handle, plugin.Handle);
            Assert.True(handle.Initialized2);
            Assert.True(handle.RibbonBuilt);

            // Not connected: no licence, so the plug-in is not started and gets no messages.
            plugins.LoadAll(true);
            Assert.False(handle.Started);
            Assert.False(plugins.IsRunning(plugin.Id));
            Assert.False(plugins.SendIdeMessage(new OfficeMsgEventArgs(OfficeMsg.SettingsChanged)));

            plugins.UninitializeAll();
            Assert.True(handle.Disposed);
            Assert.Null(plugin.Handle);
        }
    }
}

using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using ObteTo.Gdm.Extensibility;
using Xunit;
using GdmAddIn = ObteTo.Gdm.ExcelAddIn;

namespace ObteTo.Gcb.ExcelAddIn.Tests
{
    // The curve add-in runs as a plug-in of the Gdm Excel add-in: the host lists it from the registry,
    // initializes it with its own Excel and IDE application, and starts it only once connected.
    public class PluginTests : IDisposable
    {
        const string Key = @"Software\ObteTo\GDM6\Xla\Plugins";

        public PluginTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(Key, false);
            using (var k = Registry.CurrentUser.CreateSubKey(Key + @"\GcbRT"))
            {
                k.SetValue("AssemblyName", Path.GetFileName(typeof(GdmExcelPlugin).Assembly.Location));
                k.SetValue("ClassName", typeof(GdmExcelPlugin).FullName);
                k.SetValue("Flags", "1");
            }
        }

        public void Dispose() => Registry.CurrentUser.DeleteSubKeyTree(Key, false);

        [Fact]
        public void HostedByTheGdmAddIn()
        {
            // What the Gdm add-in's module hands its plug-ins: the Excel host's components and images.
            var host = GdmAddIn.MyApp.IdeExcel;
            host.Components = new Container();
            host.SmallImageList = new ImageList();
            host.LargeImageList = new ImageList();

            var plugins = new GdmAddIn.Plugins();
            var plugin = Assert.Single(plugins);
            Assert.Equal("7CD5BE28-87C4-45B8-9245-F9134E5474D9", plugin.Id);

            plugins.InitializeAll();
            Assert.IsType<GdmExcelPlugin>(plugin.Handle);
            Assert.Same(GdmAddIn.MyApp.IdeApp, GdmExcelPlugin.HostIdeApp);
            Assert.Same(host, GdmExcelPlugin.HostIdeExcel);
            // The curve add-in's own application is hosted by the Gdm add-in's.
            Assert.True(MyApp.IdeApp.HasHost);

            // Not connected: no licence, so the plug-in is not started.
            plugins.LoadAll(true);
            Assert.False(plugin.IsRunning);

            plugins.UninitializeAll();
            Assert.Null(plugin.Handle);
        }

        // Worksheet functions reach the plug-in through the host's messages; a name it does not
        // own leaves the result as it was.
        [Fact]
        public void UnknownFunctionKeepsTheResult()
        {
            IOfficeMsgProcessor plugin = new GdmExcelPlugin();
            var call = new OfficeFunctionEventArgs("NoSuchFunction", new object[] { "a", "b", "c" }) { Result = "kept" };
            plugin.ProcessMessage(this, new OfficeMsgEventArgs(OfficeMsg.ExecFunction, call));
            Assert.Equal("kept", call.Result);
        }
    }
}

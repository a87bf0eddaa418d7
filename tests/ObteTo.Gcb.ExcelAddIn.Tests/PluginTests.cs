using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using Microsoft.Win32;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Stubs;
using ObteTo.Gdm.Extensibility;
using Xunit;
using GdmAddIn = ObteTo.Gdm.ExcelAddIn;

namespace ObteTo.Gcb.ExcelAddIn.Tests
{
    // The curve add-in runs as a plug-in of the Gdm Excel add-in: the host lists it from the registry,
    // initializes it with its own Excel and IDE application, and starts it only once connected
    // with a licence.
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

            // The curve add-in's own application, as MyApp's start makes it, is hosted by the Gdm
            // add-in's and makes its Gcb API; the ActiveX limit stops its start at the manager's
            // report icons (027 ResourceManager.ReportIcons, a COM object Mono can't create).
            var app = new IdeAppImpl(GdmExcelPlugin.HostIdeApp);
            Exception stop = Record.Exception(() => app.Initialize());
            Assert.IsType<DllNotFoundException>(stop.GetBaseException());
            Assert.Contains("ResourceManager.get_ReportIcons", stop.StackTrace);
            Assert.True(app.HasHost);
            Assert.NotNull(app.GcbAPI);
            Assert.Null(app.Manager);

            using (var server = new GdmServer())
            {
                server.Start(FreePort());
                GdmAddIn.MyApp.Manager.Connect(new ServerUri(server.Url) { SuppressExceptions = true });
                try
                {
                    // Connected, but the licence is refused: the plug-in is not started, and the
                    // Gcb API, connected as the plug-in's start connects it, stops at the licence too.
                    plugins.LoadAll(true);
                    Assert.False(plugin.IsRunning);
                    app.Connect(((IGdmBaseAPI)GdmAddIn.MyApp.IdeApp).ServerUri);
                    Assert.True(app.GcbAPI.Connected);
                    Assert.Null(app.GcbAPI.GetCurve("curve://BRENT"));
                    Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, app.GcbAPI.Exception?.Exception.GetAPIError());
                }
                finally
                {
                    GdmAddIn.MyApp.Manager.Disconnect();
                }
            }

            plugins.UninitializeAll();
            Assert.Null(plugin.Handle);
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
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

using System;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Stubs;
using Xunit;

namespace ObteTo.Gcb.Ide.Tests
{
    /// <summary>
    /// The Gcb IDE's start as Main builds it, up to where the ActiveX limit stops it, then the
    /// server given on its command line as /server=...: the connect runs the Gdm and Gcb APIs
    /// against the GDM server stand-in and stops at its licence, which is refused; the folders
    /// tree then holds the connected server as its only root.
    /// </summary>
    public class ConnectTests
    {
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void StartConnectsToTheCommandLineServerAndStopsAtTheLicence()
        {
            using (var server = new GdmServer())
            {
                server.Start(FreePort());
                var args = new CommandLineArgs(new[] { "/server=" + server.Url });
                Assert.True(args.IsSpecified("/server", true));

                var app = Program.Start();
                // The ActiveX limit: the start stops at the manager's report icons, after both APIs are made.
                Assert.IsType<DllNotFoundException>(Program.InitializeStop.GetBaseException());
                Assert.Contains("ResourceManager.get_ReportIcons", Program.InitializeStop.StackTrace);
                Assert.Null(app.Manager);
                app.Connect(new ServerUri(args.GetParamValue("/server", true)));

                Assert.True(MyApp.Connected);
                Assert.True(MyApp.GcbAPI.Connected); // what frmIde.Connect reads next
                Assert.Contains("gdm/SecurityActionsService loginUser", server.Calls);
                Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, Record.Exception(() => MyApp.LicenseControl)?.GetAPIError());
                Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, Record.Exception(() => MyApp.GcbAPI.GetCurve("curve://BRENT"))?.GetAPIError());

                // The folders pane after the connect: the server is the one root, and selected.
                var folders = new IdeFoldersImpl(new TreeView());
                folders.Initialize();
                folders.Nodes.Add("old", "Old server");
                folders.InitializeRootFolders();

                Assert.Equal(1, folders.Nodes.Count);
                Assert.Same(folders.ServerNode, folders.Nodes[0]);
                Assert.Equal(MyApp.ServerUri.Name, folders.ServerNode.Text);
                Assert.Same(folders.ServerNode, folders.SelNode);
            }
        }
    }
}

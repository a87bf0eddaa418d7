using System;
using System.Net;
using System.Net.Sockets;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Stubs;
using Xunit;

namespace ObteTo.Gcb.Ide.Tests
{
    /// <summary>
    /// The Gcb IDE's start as Main builds it (its app initialized with the help topics), then the
    /// server given on its command line as /server=...; the connect runs against the GDM server
    /// stand-in and stops at its licence, which is refused.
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

                var app = new IdeAppImpl();
                app.Initialize();
                app.Connect(new ServerUri(args.GetParamValue("/server", true)));

                Assert.True(((ObteTo.Gdm.Extensibility.IdeApp)app).Connected);
                Assert.Contains("gdm/SecurityActionsService loginUser", server.Calls);
                Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, Record.Exception(() => app.LicenseControl)?.GetAPIError());
            }
        }
    }
}

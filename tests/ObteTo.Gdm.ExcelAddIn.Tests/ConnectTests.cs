using System.Net;
using System.Net.Sockets;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Stubs;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // The add-in's connect job against the GDM server stand-in on 127.0.0.1: it logs in, reads
    // the server's lists, finds no licence, and lets go of the server on disconnect.
    public class ConnectTests
    {
        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public void AddInConnectsAndFindsNoLicence()
        {
            using (var server = new GdmServer())
            {
                server.Start(FreePort());
                var uri = new ServerUri(server.Url) { SuppressExceptions = true };

                MyApp.Manager.Connect(uri);
                try
                {
                    Assert.True(MyApp.Connected);
                    Assert.Contains("gdm/SecurityActionsService loginUser", server.Calls);
                    // The licence service refuses: no product is licensed, so no plug-in may start.
                    Assert.False(MyApp.LicenseControl.HasLicense(ProductKind.DataManager));
                }
                finally
                {
                    MyApp.Manager.Disconnect();
                }
                Assert.False(MyApp.Connected);
            }
        }
    }
}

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
        internal static int FreePort()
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

                    // A properties block refreshed while the server answers no model properties:
                    // the block's root cell tells why and the values stay as they were.
                    var sheet = new Sheet();
                    sheet[2, 2] = "template://CURVES";
                    sheet[2, 3] = "model://Energy/Brent";
                    sheet[3, 2] = "Currency";
                    sheet[3, 3] = "USD";
                    Assert.True(PropertyHandler.RefreshSheets(false, sheet.Cell(2, 2)));
                    Assert.True(sheet.Comments.ContainsKey((2, 2)));
                    Assert.Equal("USD", sheet[3, 3]);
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

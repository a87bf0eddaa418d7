using System;
using System.Net;
using System.Net.Sockets;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Stubs;
using Xunit;

namespace ObteTo.Gdm.Server.Tests
{
    // The client's connect path against the server stand-in on 127.0.0.1, addressed through the
    // command line's ServerUri argument (as the Run and script programs read it).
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

        // The IDE's application as the IDE builds it: initialized with its API, then connected.
        private class IdeApp : IdeAppExt
        {
            public IdeApp() : base(IdeAppOption.None) => Initialize(new GdmActions());
            public void ConnectTo(ServerUri uri) => Connect(uri);
            public void DisconnectFrom() => Disconnect();
        }

        [Fact]
        public void IdeConnect_ReachesTheServerAndStopsAtTheLicence()
        {
            using (var server = new GdmServer())
            {
                server.Start(FreePort());
                // The IDE's own setting: the server given on its command line as /server=<uri>.
                string text = new CommandLineArgs(new[] { "/server=" + server.Url }).GetParamValue("/server", true);
                var app = new IdeApp();

                app.ConnectTo(new ServerUri(text));

                Assert.True(app.Connected);
                Assert.Contains("gdm/SecurityActionsService loginUser", server.Calls);
                Assert.Contains("gdm/TypeActionsService getAllCalendarTypes", server.Calls);
                Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, Record.Exception(() => app.LicenseControl)?.GetAPIError());
                app.DisconnectFrom();
                Assert.False(app.Connected);
            }
        }

        [Fact]
        public void Connect_LogsInAndTheLicenceIsRefused()
        {
            using (var server = new GdmServer())
            {
                server.Start(FreePort());
                var uri = new ServerUri(new CommandLineArgs(new[] { "ServerUri=" + server.Url }).GetCommandLineServer());

                Assert.True(ServiceActions.TestConnection(uri, out Exception error), error?.ToString());
                Assert.Equal(new System.Version(5, 0, 0), uri.VersionInfo);

                using (var api = new GdmActions())
                {
                    api.Connect(uri);
                    Assert.True(api.LoginUser(false), api.Exception?.Exception?.ToString());
                    Assert.True(api.Is5X);

                    // The server environment read after login: empty lists are taken as they come.
                    Assert.Null(api.TimeZone);
                    Assert.Empty(api.GetAllCalendarTypes());
                    Assert.Empty(api.GetAllTimeZoneTypes());
                    Assert.Empty(api.GetFunctionInfos());

                    // The licence read fails with the server's "no valid licence" fault.
                    Exception refused = Record.Exception(() => api.LicenseControl);
                    Assert.NotNull(refused);
                    Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, refused.GetAPIError());
                    // So is the work behind it: a model read stops at the same refusal.
                    Assert.Equal(APIErrors.LICENSE_PRODUCT_ACCESS, Record.Exception(() => api.GetModel("model://Energy/Brent"))?.GetAPIError());

                    Assert.True(api.LogoffUser(false));
                }
                Assert.Contains("gdm/SecurityActionsService loginUser", server.Calls);
                Assert.Contains("gdm/LicenseActionsService getLicenseInfo", server.Calls);

                // With exceptions suppressed the refused licence leaves no product licensed.
                uri.SuppressExceptions = true;
                using (var api = new GdmActions())
                {
                    api.Connect(uri);
                    Assert.True(api.LoginUser(false));
                    Assert.False(api.LicenseControl.HasLicense(ProductKind.DataManager));
                    Assert.Empty(api.LicenseControl.GetLicensedProducts());
                }
            }
        }
    }
}

using System.Linq;
using ObroVik.MSO;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Stubs;
using Xunit;

namespace ObteTo.Gdm.ExcelAddIn.Tests
{
    // The add-in started as Office starts it: its connection hands Excel to the add-in's IDE, and
    // with the user's settings (the server stand-in the default server, auto-connect on) its
    // ribbon's Connect connects to the default server and logs in there.
    public class HostTests
    {
        [Fact]
        public void StartedThroughTheHostCalls()
        {
            using (var server = new GdmServer())
            {
                server.Start(UserSettings.FreePort());
                var excel = new ExcelProxy().Transparent;
                var module = new GdmAddinModule();
                module.OnConnection(excel);
                module.OnStartupComplete();
                Assert.Same(module, GdmAddinModule.CurrentInstance);
                Assert.Same(excel, MyApp.ExcelApp);
                Assert.NotNull(MyApp.Manager);

                UserSettings.SaveDefaultServer(server.Url, "Gdm add-in tests");
                try
                {
                    var connect = module.GetContainer().Components.OfType<OBDELIXRibbonButton>().Single(b => b.Caption == "Connect");
                    module.OnRibbonAction(connect, false);
                    Assert.True(MyApp.Connected);
                    Assert.Contains("gdm/SecurityActionsService loginUser", server.Calls);
                }
                finally
                {
                    SettingsManager.SetValue("AutoConnect", false);
                }

                module.OnDisconnection();
                Assert.False(MyApp.Connected);
                Assert.Null(GdmAddinModule.CurrentInstance);
            }
        }
    }
}

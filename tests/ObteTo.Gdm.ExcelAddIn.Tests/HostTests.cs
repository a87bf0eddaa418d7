using System;
using System.Linq;
using ObroVik.MSO;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Dialogs;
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
                server.Start(ConnectTests.FreePort());
                var excel = new ExcelProxy().Transparent;
                var module = new GdmAddinModule();
                module.OnConnection(excel);
                module.OnStartupComplete();
                Assert.Same(module, GdmAddinModule.CurrentInstance);
                Assert.Same(excel, MyApp.ExcelApp);
                Assert.NotNull(MyApp.Manager);

                SaveUserSettings(server.Url);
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

        // What the user leaves in the connection dialog (its server list is an ActiveX control)
        // and the options: the server registered and set as the default through 042's ServerList
        // (internal to it) as the dialog saves it, and auto-connect on.
        static void SaveUserSettings(string url)
        {
            var uri = new ServerUri(url) { Name = "Gdm add-in tests" };
            var type = typeof(DialogsManager).Assembly.GetType("ObteTo.Gdm.Dialogs.ServerList");
            var servers = Activator.CreateInstance(type);
            object Call(string method, params object[] args) => type.GetMethod(method, Array.ConvertAll(args, a => a.GetType())).Invoke(servers, args);
            int index = (int)Call("IndexOfName", uri.Name);
            if (index == -1) Call("Add", uri); else Call("Update", index, uri);
            Call("SetDefaultIndex", (int)Call("IndexOfName", uri.Name));
            SettingsManager.SetValue("AutoConnect", true);
        }
    }
}

using System.Linq;
using ObroVik.MSO;
using ObteTo.Gdm.ExcelAddIn.Tests;
using Xunit;

namespace ObteTo.Gcb.ExcelAddIn.Tests
{
    // The curve add-in started as Office starts it: its connection hands Excel to the add-in's IDE,
    // and its ribbon's Connect runs the add-in's connect, which asks for the server in its connection
    // dialog (its server list is an ActiveX control: under Mono the dialog stops there).
    public class HostTests
    {
        [Fact]
        public void StartedThroughTheHostCalls()
        {
            var excel = new ExcelProxy().Transparent;
            var module = new GcbAddinModule();
            module.OnConnection(excel);
            module.OnStartupComplete();
            Assert.Same(module, GcbAddinModule.CurrentInstance);
            Assert.Same(excel, MyApp.ExcelApp);
            Assert.NotNull(MyApp.Manager);

            var connect = module.GetContainer().Components.OfType<OBDELIXRibbonButton>().Single(b => b.Caption == "Connect");
            var stop = Record.Exception(() => module.OnRibbonAction(connect, false));
            Assert.Contains("DialogsManager.ShowSelectServer", stop.StackTrace);
            Assert.False(MyApp.Connected);

            module.OnDisconnection();
            Assert.Null(GcbAddinModule.CurrentInstance);
        }
    }
}

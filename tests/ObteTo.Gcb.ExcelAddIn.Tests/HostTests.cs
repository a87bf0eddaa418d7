using System;
using ObteTo.Gdm.ExcelAddIn.Tests;
using Xunit;

namespace ObteTo.Gcb.ExcelAddIn.Tests
{
    // The curve add-in started as Office starts it: its connection starts the add-in's IDE
    // (MyApp), which makes the Gcb manager; the manager's report icons are an ActiveX object Mono
    // can't create, so the start stops there (the ActiveX limit), before the ribbon's Connect.
    // Office gives the add-in a domain of its own: it starts there on its own, and its statics
    // don't reach PluginTests, where the Gdm add-in hosts it.
    public class HostTests
    {
        [Fact]
        public void StartedThroughTheHostCalls()
        {
            AppDomain.CreateDomain("Excel add-in", null, AppDomain.CurrentDomain.SetupInformation).DoCallBack(Start);
        }

        static void Start()
        {
            var module = new GcbAddinModule();
            var stop = Record.Exception(() => module.OnConnection(new ExcelProxy().Transparent));
            Assert.IsType<DllNotFoundException>(stop.GetBaseException());
            Assert.Contains("GcbManager..ctor", stop.ToString());
            Assert.Throws<TypeInitializationException>(() => MyApp.Manager);
        }
    }
}

using System;
using System.Reflection;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.Ide.Tests
{
    /// <summary>
    /// The IDE's shared objects as Main makes them before the main form: the IdeCom and IdeApp
    /// providers (MyApp.IdeCom/IdeApp), the app initialized. The initialize makes the Gdm and Gcb
    /// APIs and stops at GcbManager's report icons (027 ResourceManager.ReportIcons, an ActiveX
    /// COM object that Mono can't create): InitializeStop holds that stop.
    /// </summary>
    internal static class Program
    {
        public static Exception InitializeStop;

        public static IdeAppImpl Start()
        {
            var flags = BindingFlags.NonPublic | BindingFlags.Static;
            typeof(MyApp).GetField("_IdeCom", flags).SetValue(null, new ThreadSafeObjectProvider<IdeComImpl>());
            typeof(MyApp).GetField("_IdeApp", flags).SetValue(null, new ThreadSafeObjectProvider<IdeAppImpl>());
            var app = MyApp.IdeApp;
            if (app.API == null) InitializeStop = Xunit.Record.Exception(() => app.Initialize());
            return app;
        }
    }
}

using System;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Stubs;

namespace ObteTo.Gdm.Ide.Tests
{
    /// <summary>
    /// The IDE's start as MyApp.Main does it up to its main window (frmIde hosts the ActiveX command
    /// bars and docking panes, which can't be built here), against the GDM server stand-in given as
    /// the command line's /server argument, then frmIde's connect steps, called as it calls them.
    /// </summary>
    internal sealed class IdeStart : IDisposable
    {
        public readonly GdmServer Server = new GdmServer();
        public readonly IdeAppImpl App;
        public Exception ConnectStop;

        public IdeStart()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            Server.Start(port);
            App = Main();
        }

        /// <summary>Main: the shared IDE objects, the application initialized, the IDE manager on both.</summary>
        public static IdeAppImpl Main()
        {
            var com = new ThreadSafeObjectProvider<IdeComImpl>();
            Set("_IdeCom", com);
            var app = new ThreadSafeObjectProvider<IdeAppImpl>();
            Set("_IdeApp", app);
            app.GetInstance().Initialize();
            var manager = new IdeManager();
            Set("_IdeManager", manager);
            ((IHandler)manager).Initialize(com.GetInstance(), app.GetInstance());
            return app.GetInstance();
        }

        private static void Set(string field, object value)
            => typeof(MyApp).GetField(field, BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, value);

        /// <summary>frmIde_Shown with /server=...: ShowConnect, then its Dialogs_OnConnection.</summary>
        public ServerUri Connect()
        {
            string server = new CommandLineArgs(new[] { "/server=" + Server.Url }).GetParamValue("/server", true);
            if (App.Dialogs.ShowSelectServer(server) != System.Windows.Forms.DialogResult.OK)
                return null;
            var uri = App.Dialogs.SelServerUri;
            if (!App.PerformLoginTasks(uri, new ConnectionEventArgs(uri), out LoginOption options))
                return null;
            // The server's status is shown next on the main window's command bars (ActiveX, not
            // built here): the connect stops there.
            ConnectStop = Record(() => App.Connect(uri));
            return uri;
        }

        private static Exception Record(Action action)
        {
            try { action(); return null; }
            catch (Exception e) { return e; }
        }

        // The disconnect too stops at the command bars' status, after logging off.
        public void Dispose()
        {
            Record(() => App.Disconnect());
            Server.Dispose();
        }
    }
}

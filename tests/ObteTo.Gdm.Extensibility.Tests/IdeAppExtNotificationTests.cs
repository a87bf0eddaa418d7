/*
 * Checks that an application built as an alert listener calls StartNotifications exactly once
 * after it connects to an HttpListener on a free loopback port. The constructor picks the port,
 * starts the listener and its serving loop, and builds the server address. The test builds App
 * with that address, connects, and counts starts through the overridden hook.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // An alert listener (the notifications program's application) starts its notifications once
    // it has connected, against a stand-in server that answers by the SOAP call's name.
    public class IdeAppExtNotificationTests : IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();
        private readonly ServerUri _Uri;

        /// <summary>
        /// Exposes the protected Connect and counts StartNotifications calls instead of starting
        /// anything.
        /// </summary>
        private sealed class App : IdeAppExt
        {
            public int Starts;
            /// <summary>
            /// The context is marked as an alert listener before Initialize receives it.
            /// </summary>
            public App(GdmActions api) : base(IdeAppOption.None) => Initialize(new IdeAppContextExt(api) { AlertListener = true });
            public void ConnectTo(ServerUri uri) => Connect(uri);
            protected override void StartNotifications() => Starts++;
        }

        public IdeAppExtNotificationTests()
        {
            // Port 0 lets the OS choose a free port. The probe is stopped so that HttpListener can
            // take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _Listener.Start();
            Task.Run(Serve);
            _Uri = new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret", SuppressExceptions = true };
        }

        public void Dispose() => _Listener.Stop();

        [Fact]
        public void AnAlertListenerStartsItsNotificationsWhenConnected()
        {
            var app = new App(new GdmActions(_Uri));
            app.ConnectTo(_Uri);
            Assert.True(app.Connected);
            // A count of exactly one shows that connecting started the notifications once, not
            // zero times or twice.
            Assert.Equal(1, app.Starts);
        }

        private void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                // Stopping the listener in Dispose makes GetContext throw, and returning here ends
                // the loop.
                try { context = _Listener.GetContext(); } catch { return; }
                string request;
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                // Only the build-version query gets a normal answer. Every other call falls
                // through to the SOAP fault below.
                string answer = request.Contains("getBuildVersion") ? "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>" : null;
                if (answer == null)
                {
                    context.Response.StatusCode = 500;
                    answer = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>refused</faultstring></soap:Fault>";
                }
                var body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}

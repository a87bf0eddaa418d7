/*
 * Runs a small HTTP server on a free loopback port and points a GdmActions client at it; the
 * server answers each SOAP request by finding an operation name in the body. A data monitor gets
 * the Initialize message and then the Connected message through its IMonitor entry, in that order.
 * The test then reads the rows of its load list. The listener is shared by the background Serve
 * loop and Dispose, and stopping it is what ends the loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using XtremeCommandBars;
using XtremeDockingPane;
using Xunit;

namespace ObteTo.Gdm.DataContent.Tests
{
    // The data monitor, made and initialized as the dashboard (examples/DashboardHost) makes it,
    // lists the scheduled input-file loads once the dashboard tells it it is connected, against a
    // stand-in server that answers by the SOAP call's name.
    public class DataMonitorTests : IDisposable
    {
        /// <summary>
        /// Started in the constructor before any request is made; Stop in Dispose makes the blocked
        /// GetContext in Serve throw, which ends the loop.
        /// </summary>
        private readonly HttpListener _Listener = new HttpListener();
        /// <summary>
        /// Built after the listener starts, on the same port, so the client's requests reach Serve.
        /// </summary>
        private readonly ServerUri _Uri;

        /// <summary>
        /// Initializes the app with the client in its constructor, so it is ready before the
        /// dashboard hands it to the monitor.
        /// </summary>
        private sealed class App : IdeAppExt
        {
            public App(GdmActions api) : base(IdeAppOption.None) => Initialize(api);
        }

        /// <summary>
        /// A minimal owner with no main form, whose SendIdeMessage returns the arguments it was
        /// given.
        /// </summary>
        private sealed class Dashboard : IDashboard
        {
            public Dashboard(IdeAppExt app) => IdeApp = app;
            public Form MainForm => null;
            public IdeAppExt IdeApp { get; }
            public IdeMsgEventArgs SendIdeMessage(object sender, IdeMsgEventArgs e) => e;
        }

        /// <summary>
        /// The bag of parts that goes with the Initialize message; the test sets only Control and
        /// Owner.
        /// </summary>
        private sealed class Instance : IMonitorInstance
        {
            public Monitor Control { get; set; }
            public CommandBar ContextMenu { get; set; }
            public Pane Pane { get; set; }
            public IDashboard Owner { get; set; }
            public NotificationSearchCriteria HistoryCriteria { get; set; }
        }

        public DataMonitorTests()
        {
            // Port 0 lets the system pick a free port; the probe is stopped at once so the
            // HttpListener can bind that number.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            _Listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            _Listener.Start();
            // Serve runs on the thread pool and blocks in GetContext between requests.
            Task.Run(Serve);
            _Uri = new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret", SuppressExceptions = true };
        }

        public void Dispose() => _Listener.Stop();

        [Fact]
        public void ConnectedListsTheEnabledInputFilesByTheStartOfTheirWindow()
        {
            var dashboard = new Dashboard(new App(new GdmActions(_Uri)));
            // The static dashboard is set before the monitor is made.
            Monitor.Dashboard = dashboard;
            using (var monitor = new DataMonitor())
            {
                IMonitor host = monitor;
                host.SendIdeMessage(dashboard, new IdeMsgEventArgs(IdeMsg.Initialize, new Instance { Control = monitor, Owner = dashboard }, dashboard.IdeApp));
                // Connected makes the monitor fetch the suppliers, which the server answers with
                // the three files below.
                host.SendIdeMessage(dashboard, new IdeMsgEventArgs(IdeMsg.Connected));

                // Each row becomes its sub-item texts joined by "|".
                var rows = monitor.Loads.Items.Cast<ListViewItem>()
                    .Select(item => string.Join("|", item.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)));
                // Weekly is left out because it is disabled. Morning (360 to 450 minutes, 06:00 -
                // 07:30) comes before Evening (1080 to 1140, 18:00 - 19:00), although the server
                // sends Evening first.
                Assert.Equal(new[] { "Morning|AM|06:00 - 07:30|UK|Power", "Evening|PM|18:00 - 19:00|UK|Power" }, rows);
            }
        }

        /// <summary>
        /// One Files element; start and end are minutes after midnight, and ContentId 3 matches the
        /// Power content's Id.
        /// </summary>
        private static string File(int id, string name, string code, bool enabled, int start, int end) =>
            "<d:Files><d:Id>" + id + "</d:Id><d:Code>" + code + "</d:Code><d:Name>" + name + "</d:Name><d:ContentId>3</d:ContentId>" +
            "<d:DeliveryCal>UK</d:DeliveryCal><d:IsEnabled>" + (enabled ? "true" : "false") + "</d:IsEnabled>" +
            "<d:StartTime>" + start + "</d:StartTime><d:EndTime>" + end + "</d:EndTime></d:Files>";

        /// <summary>
        /// Chosen by substring match on the request body; any other call gives null, which Serve
        /// turns into a fault.
        /// </summary>
        private static string Answer(string request) =>
            request.Contains("getAllDataSuppliers") ? "<getAllDataSuppliersResponse xmlns=\"http://www.lorvidex.com\">" +
                "<return xmlns:d=\"java:com.lorvidex.datacontent\"><d:Id>1</d:Id><d:Name>Grid</d:Name><d:Contents><d:Id>3</d:Id><d:Name>Power</d:Name>" +
                File(11, "Evening", "PM", true, 1080, 1140) + File(12, "Morning", "AM", true, 360, 450) + File(13, "Weekly", "WK", false, 0, 60) +
                "</d:Contents></return></getAllDataSuppliersResponse>" :
            request.Contains("getBuildVersion") ? "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>" : null;

        private void Serve()
        {
            while (_Listener.IsListening)
            {
                HttpListenerContext context;
                try { context = _Listener.GetContext(); } catch { return; }
                string request;
                // The whole body is read, because the operation name can be anywhere in it.
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                var answer = Answer(request);
                if (answer == null)
                {
                    // An unknown operation gets HTTP 500 with a SOAP fault body.
                    context.Response.StatusCode = 500;
                    answer = "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>refused</faultstring></soap:Fault>";
                }
                // Every answer, fault or not, is wrapped in a SOAP 1.1 envelope.
                var body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Close sends the response and frees the context for the next request.
                context.Response.Close();
            }
        }
    }
}

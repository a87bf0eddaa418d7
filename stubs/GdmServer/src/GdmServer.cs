// A plain stand-in for the product's GDM server, which can't be had; it is NOT the server. It answers,
// on 127.0.0.1 at the port it is given, the SOAP 1.1 document/literal web methods that the client
// calls from its start through connect and login: the build version, login and logoff, and the
// lists read at connect, as empty lists. It holds no data, no database and no licence: the licence
// service always refuses with the fault the client reads as "no valid licence", and any other
// method is refused with that same licence fault, as an unlicensed server refuses the work behind
// its licence. Run it as a program (GdmServer.exe [port]) or start it from a test with
// new GdmServer().Start(port).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Xml;

namespace ObteTo.Gdm.Stubs
{
    public class GdmServer : IDisposable
    {
        private const string SoapNs = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>The build text getBuildVersion returns; the client parses it with its REGEX_VERSION.</summary>
        public const string BuildText = "Version 5.0.0";

        /// <summary>The fault text of the licence service and of every method not served; ServerExtensions.GetAPIError maps it to LICENSE_PRODUCT_ACCESS.</summary>
        public const string NoLicence = "LicenseError: Product does not have a valid license";

        /// <summary>
        /// Methods answered with an empty response: login/logoff (no result) and the lists the client
        /// reads at connect (no items). A method is named as its request element, ignoring case.
        /// </summary>
        private static readonly HashSet<string> EmptyAnswers = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            // login (SecurityActionsService): the session, the logon options and the licence agreement text
            "loginUser", "logoffUser", "getLogonOptions", "getLicenseAgreement",
            // server environment (ServerAdminActionsService, DataActionsService)
            "getServerTimeZone", "getSystemProperties", "getFunctionInfos",
            // type lists of the super fetch (TypeActionsService, GdmViewActionsService, TemplateActionsService,
            // DataContentActionsService, GroupActionsService, NotificationActionsService)
            "getAllModelTypes", "getAllCategoryDetails", "getAllCategories", "getAllTemplateViews", "getAllTemplates",
            "getAllDataSuppliers", "getAllDataPackages", "getRootGroups", "getAllCalendarTypes", "getAllTimeZoneTypes",
            "getAllDataTypes", "getAllDataAccesses", "getAllGroupTypes", "getAllIdentityTypes", "getAllEventTypes",
            "getAllEventStatusTypes", "getAllNotificationEvents", "getAllCurrencyProviders", "getAllPeriodCodes",
            "getAllUnits", "getAllResources",
        };

        private HttpListener _Listener;
        private Thread _Thread;
        private readonly List<string> _Calls = new List<string>();

        public int Port { get; private set; }
        public string Url => "http://127.0.0.1:" + Port + "/";

        /// <summary>The calls received, as "context-path method", in order.</summary>
        public string[] Calls { get { lock (_Calls) return _Calls.ToArray(); } }

        public void Start(int port)
        {
            Port = port;
            _Listener = new HttpListener();
            _Listener.Prefixes.Add(Url);
            _Listener.Start();
            _Thread = new Thread(Listen) { IsBackground = true, Name = "GdmServer" };
            _Thread.Start();
        }

        public void Stop()
        {
            if (_Listener == null)
                return;
            _Listener.Close();
            _Listener = null;
            _Thread?.Join(2000);
            _Thread = null;
        }

        public void Dispose() => Stop();

        private void Listen()
        {
            HttpListener listener = _Listener;
            while (listener != null && listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return; // closed by Stop
                }
                ThreadPool.QueueUserWorkItem(_ => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                // The client probes the server address with HEAD (status and headers) before it calls.
                if (context.Request.HttpMethod != "POST")
                {
                    response.StatusCode = 200;
                    response.Close();
                    return;
                }

                string path = context.Request.Url.AbsolutePath.Trim('/');
                var request = new XmlDocument();
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    request.LoadXml(reader.ReadToEnd());
                var ns = new XmlNamespaceManager(request.NameTable);
                ns.AddNamespace("soap", SoapNs);
                var call = request.SelectSingleNode("/soap:Envelope/soap:Body/*", ns) as XmlElement;
                string method = call?.LocalName ?? string.Empty;
                lock (_Calls)
                    _Calls.Add(path + " " + method);

                // The client names the licence service license-ws/... or gdm/... by the server's headers.
                if (path.EndsWith("/LicenseActionsService", StringComparison.OrdinalIgnoreCase))
                    Write(response, 500, Fault(NoLicence));
                else if (string.Equals(method, "getBuildVersion", StringComparison.OrdinalIgnoreCase))
                    Write(response, 200, Result(call, "<return>" + BuildText + "</return>"));
                else if (EmptyAnswers.Contains(method))
                    Write(response, 200, Result(call, string.Empty));
                else
                    Write(response, 500, Fault(NoLicence));
            }
            catch (Exception exc)
            {
                try { Write(response, 500, Fault(exc.Message)); } catch (Exception) { }
            }
        }

        /// <summary>The response element is the request's name with "Response", in the request's namespace.</summary>
        private static string Result(XmlElement call, string content)
            => Envelope("<" + call.LocalName + "Response xmlns=\"" + call.NamespaceURI + "\">" + content + "</" + call.LocalName + "Response>");

        private static string Fault(string message)
            => Envelope("<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + SecurityElementEscape(message) + "</faultstring><detail /></soap:Fault>");

        private static string Envelope(string body)
            => "<?xml version=\"1.0\" encoding=\"utf-8\"?><soap:Envelope xmlns:soap=\"" + SoapNs + "\"><soap:Body>" + body + "</soap:Body></soap:Envelope>";

        private static string SecurityElementEscape(string text) => System.Security.SecurityElement.Escape(text);

        private static void Write(HttpListenerResponse response, int status, string xml)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(xml);
            response.StatusCode = status;
            response.ContentType = "text/xml; charset=utf-8";
            response.ContentLength64 = bytes.Length;
            response.OutputStream.Write(bytes, 0, bytes.Length);
            response.Close();
        }

        public static int Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            using (var server = new GdmServer())
            {
                server.Start(port);
                Console.WriteLine("GDM server stand-in listening at " + server.Url + " (Enter stops it)");
                // Without a console to read (started in the background) it runs until killed.
                if (Console.ReadLine() == null)
                    Thread.Sleep(Timeout.Infinite);
            }
            return 0;
        }
    }
}

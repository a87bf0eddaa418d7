using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Workflow.Tests
{
    // A local HTTP listener that answers the manager's SOAP calls one by one and hands back the
    // requests, so the tests follow the manager's operations through the server.
    internal sealed class Server : System.IDisposable
    {
        private readonly HttpListener _Listener = new HttpListener();

        public int Port { get; }

        public Server()
        {
            var l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            Port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            _Listener.Prefixes.Add("http://127.0.0.1:" + Port + "/");
            _Listener.Start();
        }

        public ObteTo.Gdm.Workflow.WorkflowManager NewManager(bool administrator = false) =>
            new ObteTo.Gdm.Workflow.WorkflowManager(administrator ? new AdminActions(Uri) : new UserActions(Uri));

        // A connection whose server names no separate workflow server, so the workflow service
        // is reached on the same server.
        private sealed class UserActions : GdmActions
        {
            public UserActions(ServerUri uri) : base(uri) { }
            public override ObteTo.Gdm.Base.ReadOnlyPropertyItems ServerInfo => new ObteTo.Gdm.Base.PropertyItems().AsReadOnly();
        }

        private ServerUri Uri => new ServerUri("127.0.0.1", Port) { Context = "gdm", Username = "alice", Password = "secret" };

        // The connection of a user in the administrators' group, so the screens' policy checks pass
        // without a policy call to the server.
        private sealed class AdminActions : GdmActions
        {
            private readonly PolicyControl _Policies = PolicyControl.Create(new Policies(), new[] { PolicyControl.SEC_ADMIN_GROUP });
            public AdminActions(ServerUri uri) : base(uri) { }
            public override PolicyControl PolicyControl => _Policies;
        }

        // Answers given to every call of a method (by its request element) whenever it comes, such as
        // the lists a screen reads while it opens.
        public readonly System.Collections.Concurrent.ConcurrentDictionary<string, string> Canned = new System.Collections.Concurrent.ConcurrentDictionary<string, string>();

        // Answers the next call with the given SOAP body (or a fault) and returns the request text.
        // The build-version question a new service connection may ask first, and the canned
        // methods, are answered on the way.
        public Task<string> Answer(string responseBody, bool fault = false) => Task.Run(() =>
        {
            for (;;)
            {
                var context = _Listener.GetContext();
                string request;
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                if (request.Contains("<getBuildVersion "))
                {
                    Reply(context, "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>6.2.0</return></getBuildVersionResponse>", false);
                    continue;
                }
                var canned = System.Linq.Enumerable.FirstOrDefault(Canned, c => request.Contains("<" + c.Key + " "));
                if (canned.Key != null)
                {
                    Reply(context, canned.Value, false);
                    continue;
                }
                Reply(context, responseBody, fault);
                return request;
            }
        });

        private static void Reply(HttpListenerContext context, string responseBody, bool fault)
        {
            var body = Encoding.UTF8.GetBytes(
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                (fault ? "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + responseBody + "</faultstring></soap:Fault>" : responseBody) +
                "</soap:Body></soap:Envelope>");
            if (fault) context.Response.StatusCode = 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
        }

        public void Dispose() => _Listener.Stop();
    }
}

using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;

namespace ObteTo.Gdm.Types.Tests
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

        public TypesManager NewManager(bool administrator = false) =>
            new TypesManager(administrator ? new AdminActions(Uri) : new GdmActions(Uri));

        private ServerUri Uri => new ServerUri("127.0.0.1", Port) { Context = "gdm", Username = "alice", Password = "secret" };

        // The connection of a user in the administrators' group, so the screens' policy checks pass
        // without a policy call to the server.
        private sealed class AdminActions : GdmActions
        {
            private readonly PolicyControl _Policies = PolicyControl.Create(new Policies(), new[] { PolicyControl.SEC_ADMIN_GROUP });
            public AdminActions(ServerUri uri) : base(uri) { }
            public override PolicyControl PolicyControl => _Policies;
        }

        // Answers the next call with the given SOAP body (or a fault) and returns the request text.
        public Task<string> Answer(string responseBody, bool fault = false) => Answer(request => responseBody, fault);

        // Answers the next call with the body made from its request.
        public Task<string> Answer(System.Func<string, string> respond, bool fault = false) => Task.Run(() =>
        {
            var context = _Listener.GetContext();
            string request;
            using (var reader = new StreamReader(context.Request.InputStream))
                request = reader.ReadToEnd();
            var responseBody = respond(request);
            var body = Encoding.UTF8.GetBytes(
                "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                (fault ? "<soap:Fault><faultcode>soap:Server</faultcode><faultstring>" + responseBody + "</faultstring></soap:Fault>" : responseBody) +
                "</soap:Body></soap:Envelope>");
            if (fault) context.Response.StatusCode = 500;
            context.Response.ContentType = "text/xml; charset=utf-8";
            context.Response.OutputStream.Write(body, 0, body.Length);
            context.Response.Close();
            return request;
        });

        public void Dispose() => _Listener.Stop();
    }
}

using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Intelligence.API;

namespace ObteTo.Gdm.Intelligence.Tests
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

        public ServerUri Uri => new ServerUri("127.0.0.1", Port) { Context = "gdm", Username = "alice", Password = "secret" };

        public IntelligenceManager NewManager()
        {
            var api = new GdmActions(Uri);
            return new IntelligenceManager(api, new IntelligenceActions(api, Uri));
        }

        // A package info as an item of the server's package lists.
        public static string Info(int id, string name, int state = 0) =>
            "<RulePackageInfo><t:Id>" + id + "</t:Id><t:Name>" + name + "</t:Name><t:VersionState>" + state + "</t:VersionState></RulePackageInfo>";

        public static string Infos(params string[] infos) =>
            Response("getAllRulePackageInfos", "<return xmlns:t=\"java:com.lorvidex.intelligence\">" + string.Concat(infos) + "</return>");

        public static string Response(string method, string content) =>
            "<" + method + "Response xmlns=\"http://www.lorvidex.com\">" + content + "</" + method + "Response>";

        // The client asks the server's version before its first call: answered first, then the
        // call; the call's request is returned.
        public Task<string> FirstAnswer(string responseBody) => Task.Run(() =>
        {
            Answer(Response("getBuildVersion", "<return>6.0.0</return>")).Wait();
            return Answer(responseBody).Result;
        });

        // Answers the next calls in order, one body each; returns their requests.
        public Task<string[]> Sequence(params string[] bodies) => Task.Run(() =>
        {
            var requests = new string[bodies.Length];
            for (int i = 0; i < bodies.Length; i++)
                requests[i] = Answer(bodies[i]).Result;
            return requests;
        });

        // A rule package as the server returns it from a save or a read.
        public static string Package(string method, int id, string name, int state, string description) =>
            Response(method, "<return xmlns:t=\"java:com.lorvidex.intelligence\"><t:Id>" + id + "</t:Id><t:Name>" + name + "</t:Name><t:Description>" + description + "</t:Description><t:VersionState>" + state + "</t:VersionState></return>");

        // Answers the next call with the given SOAP body (or a fault) and returns the request text.
        public Task<string> Answer(string responseBody, bool fault = false) => Task.Run(() =>
        {
            var context = _Listener.GetContext();
            string request;
            using (var reader = new StreamReader(context.Request.InputStream))
                request = reader.ReadToEnd();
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

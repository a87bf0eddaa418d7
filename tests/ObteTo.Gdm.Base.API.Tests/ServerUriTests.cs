/*
 * Checks ServerUri's text forms and the calls made with it. The authentication method and the
 * password survive the round trip through GetUri, with the password hidden in the text. One test
 * answers a single SOAP call from a loopback HttpListener and checks the headers the client sent.
 * Another checks how exceptions map to API error codes.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.Base.API.Tests
{
    public class ServerUriTests
    {
        [Fact]
        public void ServiceUriIsServerPortContextAndService()
        {
            // The leading config-ws part of the path is replaced by the context, so the uri is
            // built from host, port, context and service name.
            var uri = new ServerUri("gdm.example.org", 8080) { Context = "gdm" };
            Assert.Equal("http://gdm.example.org:8080/gdm/ServerAdminActionsService",
                uri.GetServiceUri("config-ws/ServerAdminActionsService"));
        }

        [Theory]
        [InlineData(AuthenticationMethod.Windows)]
        [InlineData(AuthenticationMethod.Veldelia)]
        [InlineData(AuthenticationMethod.IpAddress)]
        [InlineData(AuthenticationMethod.OpenId)]
        [InlineData(AuthenticationMethod.Ixdevia)]
        public void AuthenticationMethodIsKeptInTheOptionsAndTheUriText(AuthenticationMethod method)
        {
            var uri = new ServerUri("localhost", 80) { AuthenticationMethod = method };
            Assert.Equal(method, uri.AuthenticationMethod);
            // Parsing the GetUri text again must give back the same method.
            Assert.Equal(method, new ServerUri(uri.GetUri()).AuthenticationMethod);
        }

        [Fact]
        public void ASavedServerKeepsItsPasswordHidden()
        {
            var text = new ServerUri("gdm.example.org", 80) { Username = "alice", Password = "secret" }.GetUri();
            // The password does not appear in the text as typed, yet parsing the text gives it
            // back.
            Assert.DoesNotContain("secret", text);
            Assert.Equal("secret", new ServerUri(text).Password);
        }

        [Fact]
        public void BuildVersionAndDateAreReadFromTheServerText()
        {
            const string text = "Version 6.1.0, Build 6.1.0.100, Date 2024-05-01";
            // The result has three parts, matching the text after Version.
            Assert.Equal(new Version(6, 1, 0), ServerUri.GetBuildVersion(text));
            Assert.Equal(new DateTime(2024, 5, 1), ServerUri.GetBuildDate(text).Date);
        }

        [Fact]
        public void ACallGoesOverHttpWithTheUserTokenAndTheClientHeader()
        {
            var port = FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string request = null;
            // One request is served, and its body is kept for the checks below.
            var server = Task.Run(() =>
            {
                var context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                var body = Encoding.UTF8.GetBytes(
                    "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                    "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>" +
                    "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            try
            {
                var uri = new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret" };
                using (var service = new ServerAdminActionsService(uri))
                    Assert.Equal("Version 6.1.0", service.GetBuildVersion());
                server.Wait(10000);
                // The request carries a WS-Security user name, the Basic authentication header and
                // the client name.
                Assert.Contains("<wsse:Username>alice</wsse:Username>", request);
                Assert.Contains("<Authentication>Basic</Authentication>", request);
                Assert.Contains("<ClientName>GdmScripting</ClientName>", request);
                Assert.Contains("getBuildVersion", request);
            }
            finally
            {
                listener.Stop();
            }
        }

        [Fact]
        public void AnErrorIsTheExceptionsNumberElseItsMessage()
        {
            // A known exception type maps straight to its error.
            Assert.Equal(APIErrors.E_ACCESSDENIED, new UnauthorizedAccessException().GetAPIError());
            // The cast is unchecked because this HRESULT is above int.MaxValue; the error code
            // alone chooses E_FAIL.
            Assert.Equal(APIErrors.E_FAIL, new COMException("failed", unchecked((int)0x80004005)).GetAPIError());
            // With code 0 the message decides, and a resolve failure maps to its own error.
            Assert.Equal(APIErrors.CANNOT_RESOLVE_REMOTE_NAME, new COMException("The remote name could not be resolved: 'gdm'", 0).GetAPIError());
            // A blank message with code 0 gives UNKNOWN.
            Assert.Equal(APIErrors.UNKNOWN, new COMException(" ", 0).GetAPIError());
            // An exception wrapped in ExceptionEventArgs is mapped too, and a failed connect gives
            // SERVER_NOT_FOUND.
            Assert.Equal(APIErrors.SERVER_NOT_FOUND, new ExceptionEventArgs(new WebException("Unable to connect to the remote server")).GetAPIError());
        }

        /// <summary>
        /// Port 0 lets the system pick a free port, which is read back and then released for the
        /// caller to bind.
        /// </summary>
        internal static int FreePort()
        {
            var socket = new TcpListener(IPAddress.Loopback, 0);
            socket.Start();
            var port = ((IPEndPoint)socket.LocalEndpoint).Port;
            socket.Stop();
            return port;
        }
    }
}

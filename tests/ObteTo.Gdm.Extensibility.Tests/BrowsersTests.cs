/*
 * Runs a DataManager against a local HttpListener that plays the server's SOAP service. The
 * listener counts the root group requests. The answers queue holds one reply per expected group
 * call, in order, and the calls list it fills is what the test asserts on.
 */
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Data;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    // The data manager reads a group tree from the server once and keeps it until that kind of
    // group is reset.
    public class BrowsersTests
    {
        [Fact]
        public void GroupTreesAreReadOnceAndAgainOnlyAfterTheirKindIsReset()
        {
            // Binding to port 0 lets the system pick a free port; the probe is stopped at once so
            // that HttpListener can take that port.
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            var port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The first answer holds one global group, DESK; the second, served after the reset,
            // holds BOOK and FUND.
            var answers = new Queue<string>(new[] { Groups((5, "DESK", "Desks")), Groups((6, "BOOK", "Books"), (7, "FUND", "Funds")) });
            var calls = new List<string>();
            var serving = Serve(listener, answers, calls);
            try
            {
                // The listener ignores paths and credentials, so any context, username and
                // password reach the same handler.
                var manager = new DataManager(new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret" });

                var first = manager.GlobalGroups;
                // The first read makes exactly one group call, and that request names the Global
                // kind.
                Assert.Contains(">Global<", Assert.Single(calls));
                Assert.Equal("DESK", Assert.Single(first).Code);

                // Cached: no second call; a reset of another kind keeps it.
                manager.ResetGroups(GroupKind.Shared);
                Assert.Same(first, manager.GlobalGroups);
                Assert.Single(calls);

                // Resetting Global drops the cached tree, so the next read calls again and gets
                // the second answer with two groups.
                manager.ResetGroups(GroupKind.Global);
                var second = manager.GlobalGroups;
                Assert.Equal(2, calls.Count);
                Assert.Equal(2, second.Count);
                Assert.NotNull(second.Find("FUND"));
            }
            finally
            {
                // The serve task is not awaited; it ends on its own once the listener stops.
                listener.Stop();
            }
        }

        /// <summary>
        /// Builds the body of a getRootGroups reply with one return element per (id, code, name),
        /// which the manager turns into groups with those codes.
        /// </summary>
        private static string Groups(params (int id, string code, string name)[] groups)
        {
            var text = new StringBuilder("<getRootGroupsResponse xmlns=\"http://www.lorvidex.com\">");
            foreach (var (id, code, name) in groups)
                text.Append("<return><Id xmlns=\"java:com.lorvidex.gdm.group\">" + id + "</Id><Code xmlns=\"java:com.lorvidex.gdm.group\">" + code +
                    "</Code><Name xmlns=\"java:com.lorvidex.gdm.group\">" + name + "</Name></return>");
            return text.Append("</getRootGroupsResponse>").ToString();
        }

        // Answers the group calls in turn (noting them), and the server's version for any other call.
        private static Task Serve(HttpListener listener, Queue<string> answers, List<string> calls) => Task.Run(() =>
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                // GetContext blocks until a request arrives; after the listener stops it throws
                // and the task returns.
                try { context = listener.GetContext(); } catch { return; }
                string request;
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                string answer;
                if (request.Contains("getRootGroups"))
                {
                    // The list is written from the pool thread that serves requests while the test
                    // thread reads it.
                    lock (calls) calls.Add(request);
                    answer = answers.Dequeue();
                }
                else
                    answer = "<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>";
                // Every answer, group reply or version, is wrapped in a SOAP envelope and body.
                var body = Encoding.UTF8.GetBytes("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" + answer + "</soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                // Closing the response sends it and frees the connection for the next request.
                context.Response.Close();
            }
        });
    }
}

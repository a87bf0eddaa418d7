/*
 * Checks the licence read from a one-request HTTP listener on a free loopback port. The listener
 * task keeps the request body and answers with a fixed SOAP licence that lists two product codes.
 * Reading LicenseControl makes the call, and the test waits for the task before it looks at the
 * captured request.
 */
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using ObteTo.Gdm.API;
using Xunit;

namespace ObteTo.Gdm.Base.API.Tests
{
    public class LicenseTests
    {
        [Fact]
        public void TheServersLicenceDecidesWhichProductsMayRun()
        {
            var port = ServerUriTests.FreePort();
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            string request = null;
            // Handles exactly one request, so only one call may reach it.
            var server = Task.Run(() =>
            {
                var context = listener.GetContext();
                using (var reader = new StreamReader(context.Request.InputStream))
                    request = reader.ReadToEnd();
                var body = Encoding.UTF8.GetBytes(
                    "<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>" +
                    "<getLicenseInfoResponse xmlns=\"http://www.lorvidex.com\"><return xmlns:l=\"java:com.lorvidex.license\">" +
                    "<l:LicensedTo>Example Ltd</l:LicensedTo><l:LicenseType>Fixed</l:LicenseType>" +
                    "<l:Products>GDM</l:Products><l:Products>GWF</l:Products>" +
                    "<l:MaxConnections>5</l:MaxConnections><l:ExpiryDate>2030-01-01T00:00:00</l:ExpiryDate>" +
                    "</return></getLicenseInfoResponse></soap:Body></soap:Envelope>");
                context.Response.ContentType = "text/xml; charset=utf-8";
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            try
            {
                var api = new GdmBaseActions(new ServerUri("127.0.0.1", port) { Context = "gdm", Username = "alice", Password = "secret" });
                var licence = api.LicenseControl;
                // The wait makes sure request is set before it is checked.
                server.Wait(10000);
                Assert.Contains("getLicenseInfo", request);
                Assert.Equal("Example Ltd", licence.LicensedTo);
                Assert.Equal(LicenseKind.Fixed, licence.LicenseKind);
                // The codes GDM and GWF come back as DataManager and Workflow.
                Assert.True(licence.HasLicense(ProductKind.DataManager));
                // A product code is matched regardless of case.
                Assert.True(licence.HasLicense("gwf"));
                Assert.False(licence.HasLicense(ProductKind.CurveBuilder));
                // QueryReporting is granted even though the response names only two codes.
                Assert.True(licence.HasLicense(ProductKind.QueryReporting));
                Assert.Equal(new[] { "DataManager", "Workflow" }, licence.GetLicensedProducts());
            }
            finally
            {
                // Stopped in finally so the port is freed even when an assertion fails.
                listener.Stop();
            }
        }
    }
}

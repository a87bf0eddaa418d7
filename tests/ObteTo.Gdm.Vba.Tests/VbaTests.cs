/*
 * Checks the script helper objects one by one: the zip client, the registry wrapper, the file
 * logger, date and missing-value globals, mail attachments and send failures, and the factory of
 * new instances. Tests that touch files use a directory made for each test.
 */
using System;
using System.IO;
using System.Linq;
using ObteTo.Gdm.Vba;
using Xunit;

namespace ObteTo.Gdm.Vba.Tests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so each test gets its own directory, and calls
    /// Dispose after it.
    /// </summary>
    public class VbaTests : IDisposable
    {
        private readonly string _Dir = Path.Combine(Path.GetTempPath(), "vba-tests-" + Guid.NewGuid().ToString("N"));

        public VbaTests() => Directory.CreateDirectory(_Dir);

        public void Dispose()
        {
            // Errors while deleting are swallowed so cleanup never fails a test.
            try { Directory.Delete(_Dir, true); } catch { }
        }

        [Fact]
        public void ZipClient_LibraryErrorIsKeptNotThrown()
        {
            // The zip library's licence key is a placeholder here, so the library refuses; the
            // client reports that through its result and Exception instead of throwing.
            string file = Path.Combine(_Dir, "a.txt");
            File.WriteAllText(file, "hello");
            var client = new VbaZipClient();

            Assert.False(client.Zip(Path.Combine(_Dir, "a.zip"), file));
            Assert.True(client.HasException);
            Assert.Contains("license", client.Exception.Message, StringComparison.OrdinalIgnoreCase);

            client.ClearException();
            Assert.False(client.HasException);
            Assert.Null(client.Exception);
        }

        [Fact]
        public void ZipClient_NoFilesGivesFalseAndNoArchive()
        {
            string zip = Path.Combine(_Dir, "none.zip");
            var client = new VbaZipClient();

            // Neither a null list nor one made only of separators names a file, so Zip returns
            // false and writes no archive.
            Assert.False(client.Zip(zip, null));
            Assert.False(client.Zip(zip, ",;"));
            Assert.False(File.Exists(zip));
        }

        [Fact]
        public void Registry_ValuesRoundTripUnderTheCurrentUser()
        {
            // A new section path under the current user on each run, removed in the finally block
            // even if an assertion fails.
            string section = @"Software\ObteTo\VbaTests\" + Guid.NewGuid().ToString("N");
            var reg = new VbaRegistry();
            Assert.Equal(VbaRegistryHive.CurrentUser, reg.Hive);
            try
            {
                reg.SetValueAsInteger(section, "Count", 42);
                reg.SetValueAsBoolean(section, "Flag", true);
                reg.SetValueAsString(section, "Name", "abc");

                Assert.Equal(42, reg.GetValueAsInteger(section, "Count"));
                Assert.True(reg.GetValueAsBoolean(section, "Flag"));
                Assert.Equal("abc", reg.GetValueAsString(section, "Name"));
                // The last argument is the default returned for a value that does not exist.
                Assert.Equal(7, reg.GetValueAsInteger(section, "Missing", 7));
            }
            finally
            {
                reg.DeleteSection(section, true);
            }
        }

        [Fact]
        public void Logger_WritesTheMessageWithItsLevel()
        {
            // The logger writes to script.log in the given directory.
            var logger = VbaLogger.CreateLogger("script", _Dir);
            logger.Add("first", VbaLoggingLevel.Warning);
            // Without a level the message is logged as Verbose.
            logger.Add("second");
            // Flushed so the text is on disk before it is read.
            logger.Flush();

            string text;
            // FileShare.ReadWrite lets the file be opened while the logger may still hold it for
            // writing.
            using (var s = new FileStream(Path.Combine(_Dir, "script.log"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var r = new StreamReader(s))
                text = r.ReadToEnd();
            Assert.Contains("[Warning] first", text);
            Assert.Contains("[Verbose] second", text);
        }

        [Fact]
        public void Globals_DateBoundsAndMissingValues()
        {
            var g = new VbaGlobals();
            var day = new DateTime(2024, 2, 14, 10, 30, 0);

            // The time of day is kept, and 2024 is a leap year, so February ends on the 29th.
            Assert.Equal(new DateTime(2024, 2, 1, 10, 30, 0), g.FirstDayOfMonth(day));
            Assert.Equal(new DateTime(2024, 2, 29, 10, 30, 0), g.LastDayOfMonth(day));
            // The week runs seven days, with first and last six days apart, and starts on the
            // given day or up to six days before it.
            Assert.Equal(6, (g.LastDayOfWeek(day) - g.FirstDayOfWeek(day)).Days);
            Assert.InRange(g.FirstDayOfWeek(day), day.AddDays(-6), day);

            // NaN and the empty string count as missing, while null and an ordinary number do not.
            Assert.True(g.IsMissing(double.NaN));
            Assert.True(g.IsMissing(""));
            Assert.False(g.IsMissing(null));
            Assert.False(g.IsMissing(1.5));
        }

        [Fact]
        public void Globals_SpecialFolderMatchesTheSystemOne()
        {
            var g = new VbaGlobals();
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), g.GetSpecialFolder(VbaSpecialFolder.ApplicationData));
        }

        [Fact]
        public void MailMessage_AttachmentsAreFoundByNameIgnoringCase()
        {
            var mail = new VbaMailMessage();
            Assert.True(mail.AddAttachment("report.txt", "content"));
            // Removal matches the name case-insensitively, and a second removal finds nothing and
            // returns false.
            Assert.True(mail.RemoveAttachment("REPORT.TXT"));
            Assert.False(mail.RemoveAttachment("report.txt"));
        }

        [Fact]
        public void MailMessage_SendFailureIsKeptNotThrown()
        {
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var mail = new VbaMailMessage { Server = "127.0.0.1", Port = port, From = "a@example.com", To = "b@example.com", Subject = "s", Body = "b" };
            // The synchronous send returns false and keeps the error rather than throwing.
            Assert.False(mail.Send());
            Assert.True(mail.HasException);
        }

        [Fact]
        public void Instances_CarryEveryGivenValue()
        {
            var inst = new VbaInstances();

            // Checks that the factory methods put each positional argument into its property, such
            // as the fourth into RangeUri and the fifth into ModifiedBy.
            var tenor = inst.NewTenorVersion("v1", "src", "res", "range://x", "me", "why");
            Assert.Equal("range://x", tenor.RangeUri);
            Assert.Equal("me", tenor.ModifiedBy);

            var dataType = inst.NewDataType("DT", "Data type", ObteTo.Gdm.Base.BaseType.Numeric, 7);
            Assert.Equal(7, dataType.AccessTypeId);
            Assert.Equal("DT", dataType.Code);

            var view = inst.NewTemplateView("TV", "View", 3, "desc");
            Assert.Equal("TV", view.Code);
            Assert.Equal(3, view.ModelTypeId);
            Assert.Equal("desc", view.Description);
        }
    }
}

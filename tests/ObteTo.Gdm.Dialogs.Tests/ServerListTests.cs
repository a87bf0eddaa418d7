/*
 * Writes server-list files to temporary files and reads them back with ServerList.ReadServers. It
 * checks which entries count as servers, which settings are taken from the file's attributes, and
 * that a file of another shape, or a missing file, gives no servers.
 */
using System.IO;
using ObteTo.Gdm.Dialogs;
using Xunit;

namespace ObteTo.Gdm.Dialogs.Tests
{
    // An exported server list is read back: only server addresses are taken, with the advanced
    // settings of the file; a time-out out of range falls back to 100 seconds.
    public class ServerListTests
    {
        [Fact]
        public void ExportFileIsReadBack()
        {
            var file = Path.GetTempFileName();
            try
            {
                // The root's attributes carry the advanced settings; Timeout 5000 is out of range.
                File.WriteAllText(file,
                    "<ServerList ProxyServer=\"proxy.local\" ProxyPort=\"8080\" Timeout=\"5000\" EnableCompression=\"1\" ShowConnectionDialog=\"0\">" +
                    "<Server>http://localhost:80/?Name=Local</Server>" +
                    "<Server>not a server</Server>" +
                    "<Server>https://gdm.example.local:443/?Name=Production</Server>" +
                    "</ServerList>");
                var uris = ServerList.ReadServers(file, out var settings);
                // "not a server" is dropped, and the two addresses keep their order.
                Assert.Equal(new[] { "http://localhost:80/?Name=Local", "https://gdm.example.local:443/?Name=Production" }, uris);
                Assert.Equal("proxy.local", settings.ProxyServer);
                Assert.Equal(8080, settings.ProxyPort);
                // Flags are written as 1 and 0 in the file.
                Assert.True(settings.EnableCompression);
                Assert.False(settings.ShowConnectionDialog);
                // The out-of-range Timeout falls back to 100.
                Assert.Equal(100, settings.Timeout);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void OtherFilesGiveNoServers()
        {
            var file = Path.GetTempFileName();
            try
            {
                File.WriteAllText(file, "<Servers><Server>http://localhost:80/</Server></Servers>");
                // The root is Servers, not ServerList, so its Server element is ignored.
                Assert.Empty(ServerList.ReadServers(file, out _));
                // A missing file gives an empty list.
                Assert.Empty(ServerList.ReadServers(file + ".missing", out _));
            }
            finally
            {
                File.Delete(file);
            }
        }
    }
}

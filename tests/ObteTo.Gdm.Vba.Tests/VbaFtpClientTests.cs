using System;
using ObteTo.Gdm.Vba;
using Xunit;

namespace ObteTo.Gdm.Vba.Tests
{
    public class VbaFtpClientTests
    {
        [Fact]
        public void FtpClient_RefusedListingAndTransfersAreKeptNotThrown()
        {
            // The FTP library's licence key is a placeholder here, so the library refuses every
            // call; the client reports that through its results and Exception.
            var client = new VbaFtpClient();
            client.SetServer("http://127.0.0.1:2121/");

            Assert.Empty(client.GetFileNames("/in"));
            Assert.True(client.HasException);
            Assert.Contains("license", client.Exception.Message, StringComparison.OrdinalIgnoreCase);

            Assert.False(client.UploadFile("a.csv;b.csv", "/in"));
            Assert.True(client.HasException);
            Assert.False(client.DownloadFile("a.csv", System.IO.Path.GetTempPath()));
            Assert.False(client.DeleteFile("a.csv,b.csv"));
            Assert.True(client.HasException);

            client.ClearException();
            Assert.False(client.HasException);
            Assert.Null(client.Exception);
        }

        [Fact]
        public void FtpClient_ServerWithoutPortTakesTheFtpPort()
        {
            var client = new VbaFtpClient();

            client.SetServer("http://files.example.org/");
            Assert.Equal("files.example.org", client.Server);
            Assert.Equal(21, client.Port);

            client.SetServer("http://files.example.org:2121/");
            Assert.Equal(2121, client.Port);

            // A null server leaves the one set before.
            client.SetServer(null);
            Assert.Equal("files.example.org", client.Server);
        }
    }
}

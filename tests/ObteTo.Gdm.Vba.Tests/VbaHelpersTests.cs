/*
 * Small checks on the script helpers, each building its own object: VbaGlobals.IsMissing, the
 * index forms of VbaStringBuilder, and an asynchronous VbaMailMessage send.
 */
using System;
using System.Threading;
using ObteTo.Gdm.Vba;
using Xunit;

namespace ObteTo.Gdm.Vba.Tests
{
    // A script's booleans and ordinary dates are not missing values; the string builder reads and
    // replaces from an index to its end; an asynchronous mail failure is kept.
    public class VbaHelpersTests
    {
        [Fact]
        public void Globals_ABooleanIsNotMissing()
        {
            Assert.False(new VbaGlobals().IsMissing(true));
        }

        [Fact]
        public void Globals_OnlyTheNullDateIsMissing()
        {
            var g = new VbaGlobals();
            Assert.False(g.IsMissing(new DateTime(2024, 2, 14)));
            Assert.True(g.IsMissing(g.NullDate));
        }

        [Fact]
        public void StringBuilder_GetStringFromAnIndexReturnsTheRest()
        {
            var sb = new VbaStringBuilder();
            sb.Append("Hello world");
            // Index 6 is the "w" of "Hello world", so the rest is "world".
            Assert.Equal("world", sb.GetString(6));
        }

        [Fact]
        public void StringBuilder_ReplaceFromAnIndexGoesToTheEnd()
        {
            var sb = new VbaStringBuilder();
            sb.Append("a-b-c");
            // In "a-b-c" the first dash sits at index 1, before the start index 2, so only the
            // dash at index 3 is replaced.
            sb.Replace("-", "+", 2);
            Assert.Equal("a-b+c", sb.GetString());
        }

        [Fact]
        public void MailMessage_AnAsynchronousSendFailureIsKept()
        {
            // A port is taken from the system and freed at once, so the mail connection to it
            // should be refused.
            var listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int port = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();

            var mail = new VbaMailMessage { Server = "127.0.0.1", Port = port, From = "a@example.com", To = "b@example.com", Subject = "s", Body = "b" };
            // An asynchronous send reports true at once, and the failure shows up later in
            // HasException.
            Assert.True(mail.Send(true));
            // Waits up to 100 × 100 ms, about 10 seconds, for the failure to be recorded.
            for (int i = 0; i < 100 && !mail.HasException; i++) Thread.Sleep(100);
            Assert.True(mail.HasException);
        }
    }
}

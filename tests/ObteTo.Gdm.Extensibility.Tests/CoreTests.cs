/*
 * Checks NotificationListener end to end against a minimal web socket server on the loopback
 * address. The server runs on a background thread. It completes the upgrade handshake, reads one
 * masked text frame from the client and replies with one unmasked text frame. It then holds the
 * connection until the test disposes it. Inline makes the listener's events run on whichever
 * thread invokes them, so the test waits on reset events and needs no message loop.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Extensibility;
using Xunit;

namespace ObteTo.Gdm.Extensibility.Tests
{
    public class CoreTests
    {
        /// <summary>Runs every call inline, as a UI thread that is never off-thread would.</summary>
        private sealed class Inline : ISynchronizeInvoke
        {
            public bool InvokeRequired => false;
            public IAsyncResult BeginInvoke(Delegate method, object[] args) => throw new NotSupportedException();
            public object EndInvoke(IAsyncResult result) => throw new NotSupportedException();
            /// <summary>
            /// Only Invoke is usable: it calls the delegate at once on the calling thread.
            /// </summary>
            public object Invoke(Delegate method, object[] args) => method.DynamicInvoke(args);
        }

        /// <summary>
        /// A one-connection web socket server on 127.0.0.1: it answers the handshake, reads the
        /// client's first text frame and then sends the given text frame.
        /// </summary>
        private sealed class OneShotSocketServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port; Port reads the chosen one, which is valid
            /// after Start in the constructor.
            /// </summary>
            private readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 0);
            public string Received;
            /// <summary>
            /// Set by Dispose; the serve thread waits on it for up to 10 seconds so the connection
            /// stays open after the reply.
            /// </summary>
            public readonly ManualResetEventSlim Done = new ManualResetEventSlim();
            public int Port => ((IPEndPoint)_Listener.LocalEndpoint).Port;

            public OneShotSocketServer(string reply)
            {
                _Listener.Start();
                // A background thread, so one still blocked in AcceptTcpClient or ReadByte cannot
                // keep the test process alive.
                new Thread(() => Serve(reply)) { IsBackground = true }.Start();
            }

            private void Serve(string reply)
            {
                try
                {
                    using (var client = _Listener.AcceptTcpClient())
                    using (var stream = client.GetStream())
                    {
                        var request = new StringBuilder();
                        // Reads the request a byte at a time until the blank line that ends the
                        // HTTP headers.
                        while (!request.ToString().EndsWith("\r\n\r\n"))
                            request.Append((char)stream.ReadByte());
                        string key = null;
                        foreach (var line in request.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                            if (line.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase))
                                key = line.Substring(18).Trim();
                        // The accept value is the base64 SHA-1 of the client's key joined to the
                        // fixed GUID the web socket protocol defines; a standard client checks it
                        // before treating the socket as open.
                        string accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
                        var answer = Encoding.ASCII.GetBytes("HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n\r\n");
                        stream.Write(answer, 0, answer.Length);

                        // The client's frames are masked.
                        stream.ReadByte();
                        // Clearing the top bit drops the client's mask flag and leaves the 7-bit
                        // length, with 126 meaning the length follows in two bytes. For example,
                        // "login:7" arrives as 0x87, which gives 7.
                        long length = stream.ReadByte() & 0x7F;
                        if (length == 126) length = (stream.ReadByte() << 8) | stream.ReadByte();
                        var mask = new byte[4];
                        for (int i = 0; i < 4; i++) mask[i] = (byte)stream.ReadByte();
                        var payload = new byte[length];
                        // Each payload byte is XORed with mask byte i mod 4, which undoes the
                        // client's masking.
                        for (int i = 0; i < length; i++) payload[i] = (byte)(stream.ReadByte() ^ mask[i % 4]);
                        Received = Encoding.UTF8.GetString(payload);

                        var data = Encoding.UTF8.GetBytes(reply);
                        var frame = new System.IO.MemoryStream();
                        // 0x81 marks a final text frame; server frames are unmasked, so the length
                        // byte's top bit stays clear.
                        frame.WriteByte(0x81);
                        // Lengths up to 125 fit in the length byte; longer ones write 126 and then
                        // the length in two big-endian bytes.
                        if (data.Length < 126) frame.WriteByte((byte)data.Length);
                        else { frame.WriteByte(126); frame.WriteByte((byte)(data.Length >> 8)); frame.WriteByte((byte)data.Length); }
                        frame.Write(data, 0, data.Length);
                        stream.Write(frame.ToArray(), 0, (int)frame.Length);
                        Done.Wait(10000);
                    }
                }
                catch { }
            }

            public void Dispose()
            {
                // Releasing Done first lets the serve thread close the connection, and stopping
                // the listener ends an accept that is still waiting.
                Done.Set();
                _Listener.Stop();
            }
        }

        [Fact]
        public void NotificationListener_LogsInItsSubscriberAndRaisesTheNotificationsItReceives()
        {
            // The server's reply is "notification:" followed by the notification's JSON, which the
            // listener turns into the NotificationEventArgs checked below.
            var sent = new Notification { Id = 42, Name = "Curve updated", Uri = "curve://DEMO/1" };
            using (var server = new OneShotSocketServer("notification:" + sent.ToJson()))
            {
                // Subscriber 7 is what the listener's login message carries, checked below as
                // login:7.
                var listener = new NotificationListener("ws://127.0.0.1:" + server.Port + "/gdm-ws/notifications", new Subscriber(7, "tester", null), new Inline());
                var started = new ManualResetEventSlim();
                var received = new ManualResetEventSlim();
                NotificationEventArgs notification = null;
                listener.OnStarted += (s, e) => started.Set();
                listener.OnNotification += (s, e) => { notification = e; received.Set(); };

                listener.Start();

                // The bounded waits make a failed connection fail the test instead of hanging it.
                Assert.True(started.Wait(10000), "the listener never reported the socket open");
                Assert.True(received.Wait(10000), "no notification was raised");
                // The first frame the client sends is its login with the subscriber's id.
                Assert.Equal("login:7", server.Received);
                Assert.Equal(42, notification.Id);
                Assert.Equal("Curve updated", notification.Name);
                Assert.Equal("curve://DEMO/1", notification.Uri);
                listener.Stop();
            }
        }
    }
}

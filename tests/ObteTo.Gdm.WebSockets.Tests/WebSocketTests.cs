/*
 * Exercises the WebSocket client against a LocalServer on the loopback address. Each test opens
 * the socket through OpenTo, drives frames from the server side and waits for the client's events.
 * Those events are raised off the test thread, so the tests collect them in blocking collections
 * or a reset event, each wait bounded by Wait. One test needs no socket and checks how
 * MessageEventArgs sorts plain text.
 */
using System;
using System.Collections.Concurrent;
using System.Net;
using System.Net.Sockets;
using System.Security.Authentication;
using System.Threading;
using Xunit;

namespace ObteTo.Gdm.WebSockets.Tests
{
    public class WebSocketTests
    {
        /// <summary>
        /// Upper bound on every wait, so a missing event fails the test instead of hanging it.
        /// </summary>
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(10);

        private static WebSocket NewSocket(string uri, string subProtocol) =>
            new WebSocket(uri, subProtocol, null, null, null, null, WebSocketVersion.Rfc6455, null, SslProtocols.None);

        /// <summary>
        /// Open has to return before the handshake completes, since Accept, which answers it, runs
        /// only afterwards. The Opened handler is attached before Open, so the event cannot be
        /// missed.
        /// </summary>
        private static WebSocket OpenTo(LocalServer server, string subProtocol, ManualResetEventSlim opened)
        {
            var socket = NewSocket(server.Uri, subProtocol);
            socket.Opened += (s, e) => opened.Set();
            socket.Open();
            server.Accept();
            Assert.True(opened.Wait(Wait));
            return socket;
        }

        [Fact]
        public void PlainMessagesAreSortedByTheirPrefix()
        {
            // The text before the first colon picks Kind, ignoring case, and only the rest is kept
            // as Message.
            var info = new MessageEventArgs("INFO:server up");
            Assert.Equal(MessageKind.Info, info.Kind);
            Assert.Equal("server up", info.Message);

            var notification = new MessageEventArgs("notification:{\"id\":1}");
            Assert.Equal(MessageKind.Notification, notification.Kind);
            Assert.Equal("{\"id\":1}", notification.Message);

            var ping = new MessageEventArgs("Ping:42");
            Assert.Equal(MessageKind.Command, ping.Kind);
            Assert.Equal(MessageCommand.Ping, ping.Command);
            Assert.Equal("42", ping.Message);

            // An unknown prefix, a one-character prefix and no colon keep the whole text.
            foreach (var text in new[] { "hello:world", "a:b", "no colon" })
            {
                var custom = new MessageEventArgs(text);
                Assert.Equal(MessageKind.Custom, custom.Kind);
                Assert.Equal(text, custom.Message);
                Assert.Equal(MessageCommand.None, custom.Command);
            }
        }

        [Fact]
        public void StompFramesGiveHeadersAndBodyAndHeartBeatsAreDropped()
        {
            using (var server = new LocalServer())
            using (var opened = new ManualResetEventSlim())
            {
                var received = new BlockingCollection<MessageEventArgs>();
                // Once the server echoes the v12.stomp sub-protocol, received text is read as
                // STOMP frames, as IsStomp shows.
                var socket = OpenTo(server, "v12.stomp", opened);
                socket.MessageReceived += (s, e) => received.Add(e);

                // A lone newline is a heart-beat and must raise no event: the first take gets the
                // MESSAGE frame, and the collection is empty afterwards.
                server.SendText("\n");
                // The two subscription headers differ only in case, and only the first survives,
                // stored under "Subscription". The line without a colon and the one with an empty
                // name are dropped, and the body runs from the blank line to the NUL.
                server.SendText("MESSAGE\nsubscription:1\nSUBSCRIPTION:2\nno colon\n: empty\n\n{\"a\":1}\0");

                Assert.True(received.TryTake(out var message, Wait));
                Assert.True(message.IsStomp);
                Assert.Equal(MessageKind.Json, message.Kind);
                Assert.Equal(MessageCommand.None, message.Command);
                Assert.Equal("{\"a\":1}", message.Message);
                Assert.Single(message.Headers);
                Assert.Equal("1", message.Headers["Subscription"]);
                Assert.Equal(0, received.Count);
            }
        }

        [Fact]
        public void ConnectSendsTheLoginCommand()
        {
            using (var server = new LocalServer())
            using (var opened = new ManualResetEventSlim())
            {
                var socket = OpenTo(server, null, opened);
                MessageEventArgs sent = null;
                socket.MessageSent += (s, e) => sent = e;

                // Connect sends a text frame (opcode 1) of "login:" plus the user, and MessageSent
                // reports it as a Login command carrying the user.
                socket.Connect("user-7");

                Assert.Equal(Tuple.Create(1, "login:user-7"), server.Receive());
                Assert.Equal(MessageKind.Command, sent.Kind);
                Assert.Equal(MessageCommand.Login, sent.Command);
                Assert.Equal("user-7", sent.Message);
            }
        }

        [Fact]
        public void ServerCloseIsReportedWithItsCodeAndTheSocketCanBeOpenedAgain()
        {
            using (var server = new LocalServer())
            using (var opened = new ManualResetEventSlim())
            {
                var closed = new BlockingCollection<ClosedEventArgs>();
                var socket = OpenTo(server, null, opened);
                socket.Closed += (s, e) => closed.Add(e);

                // The client answers with its own close frame (opcode 8). The server then drops
                // the connection, and Closed carries the server's code and reason.
                server.SendClose(1001, "going away");
                Assert.Equal(8, server.Receive().Item1);
                server.HangUp();

                Assert.True(closed.TryTake(out var args, Wait));
                Assert.Equal(1001, args.Code);
                Assert.Equal("going away", args.Reason);
                Assert.Equal(WebSocketState.Closed, socket.State);
                // Once Closed, Send throws rather than writing.
                Assert.Throws<InvalidOperationException>(() => socket.Send("ping:"));

                // The reset lets the wait see the new Opened event; Accept drops the old client
                // and takes the reconnect.
                opened.Reset();
                socket.Open();
                server.Accept();
                Assert.True(opened.Wait(Wait));
                Assert.Equal(WebSocketState.Open, socket.State);
            }
        }

        [Fact]
        public void ClientCloseSendsACloseFrame()
        {
            using (var server = new LocalServer())
            using (var opened = new ManualResetEventSlim())
            {
                var socket = OpenTo(server, null, opened);

                // The server never answers the close frame, so the socket stays Closing.
                socket.Close();

                Assert.Equal(8, server.Receive().Item1);
                Assert.Equal(WebSocketState.Closing, socket.State);
            }
        }

        [Fact]
        public void AFailedConnectionRaisesErrorThenAbnormalClose()
        {
            // The system hands out the port and it is released again, so nothing listens on it
            // when the socket connects.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var socket = NewSocket("ws://127.0.0.1:" + port + "/", null);
            var events = new BlockingCollection<object>();
            socket.Error += (s, e) => events.Add(e);
            socket.Closed += (s, e) => events.Add(e);

            socket.Open();

            // Both events go into one collection, so their order is checked: Error first, then
            // Closed with code 1006.
            Assert.True(events.TryTake(out var first, Wait));
            Assert.IsType<ErrorEventArgs>(first);
            Assert.True(events.TryTake(out var second, Wait));
            Assert.Equal(1006, ((ClosedEventArgs)second).Code);
        }
        [Fact]
        public void AThrowingHandlerIsReportedAsAnErrorAndTheSocketGoesOn()
        {
            using (var server = new LocalServer())
            using (var opened = new ManualResetEventSlim())
            {
                var received = new BlockingCollection<string>();
                var errors = new BlockingCollection<Exception>();
                var socket = OpenTo(server, null, opened);
                socket.Error += (s, e) => errors.Add(e.Exception);
                // The handler throws only for the Info message. Error carries that exception, the
                // following Json message still arrives, and the socket stays Open.
                socket.MessageReceived += (s, e) => { received.Add(e.Message); if (e.Kind == MessageKind.Info) throw new FormatException("bad"); };

                server.SendText("info:first");
                server.SendText("json:{}");

                Assert.True(errors.TryTake(out var error, Wait));
                Assert.IsType<FormatException>(error);
                // Discards the first message, so the next take must be the Json body.
                Assert.True(received.TryTake(out _, Wait));
                Assert.True(received.TryTake(out var second, Wait));
                Assert.Equal("{}", second);
                Assert.Equal(WebSocketState.Open, socket.State);
            }
        }
    }
}

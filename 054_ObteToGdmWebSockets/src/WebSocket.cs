using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.WebSockets;
using System.Security.Authentication;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace ObteTo.Gdm.WebSockets
{
    /// <summary>
    /// Client socket for the server's notification channel. Open connects in the background and
    /// raises Opened; every text message from the server is raised as MessageReceived, and every
    /// message sent as MessageSent. Events are raised on a background thread.
    /// </summary>
    /// <remarks>
    /// Messages are "command:body" texts (see MessageCommand), or STOMP frames when the
    /// sub-protocol names STOMP. Connect sends "login:id" to register the subscriber.
    /// </remarks>
    public class WebSocket
    {
        public WebSocket(string uri, string subProtocol, List<KeyValuePair<string, string>> cookies,
            List<KeyValuePair<string, string>> customHeaderItems, string userAgent, string origin,
            WebSocketVersion version, EndPoint httpConnectProxy, SslProtocols sslProtocols)
        {
            if (string.IsNullOrEmpty(uri)) throw new ArgumentNullException(nameof(uri));

            _Uri = new Uri(uri);
            _SubProtocol = subProtocol ?? string.Empty;
            _IsStomp = _SubProtocol.IndexOf("stomp", StringComparison.OrdinalIgnoreCase) >= 0;
            _Cookies = cookies;
            _CustomHeaderItems = customHeaderItems;
            _UserAgent = userAgent;
            _Origin = origin;
            _SslProtocols = sslProtocols;

            if (httpConnectProxy is DnsEndPoint dnsProxy)
                SetProxy(dnsProxy.Host, dnsProxy.Port);
            else if (httpConnectProxy is IPEndPoint ipProxy)
                SetProxy(ipProxy.Address.ToString(), ipProxy.Port);
        }

        public event EventHandler Opened;
        public event EventHandler<ClosedEventArgs> Closed;
        public event EventHandler<ErrorEventArgs> Error;
        public event EventHandler<MessageEventArgs> MessageReceived;
        public event EventHandler<MessageEventArgs> MessageSent;

        public Uri Uri => _Uri;

        public WebSocketState State => _State;

        /// <summary>
        /// Goes through an HTTP proxy; takes effect on the next Open.
        /// </summary>
        public void SetProxy(string host, int port)
        {
            _Proxy = string.IsNullOrEmpty(host) ? null : new WebProxy(host, port);
        }

        /// <summary>
        /// Starts connecting and returns at once. Opened follows on success, Error and Closed on
        /// failure. Does nothing unless the socket is new or closed.
        /// </summary>
        public void Open()
        {
            lock (_Lock)
            {
                if (_State != WebSocketState.None && _State != WebSocketState.Closed) return;
                _State = WebSocketState.Connecting;
                _Cancel = new CancellationTokenSource();
                _Socket = CreateSocket();
            }

            var socket = _Socket;
            var cancel = _Cancel.Token;
            Task.Run(() => RunAsync(socket, cancel));
        }

        /// <summary>
        /// Registers the subscriber with the server, by sending "login:id".
        /// </summary>
        public void Connect(string id)
        {
            Send(MessageCommand.Login.ToString().ToLowerInvariant() + ":" + id);
        }

        /// <summary>
        /// Sends a text message and waits until it is written. Throws when the socket is not
        /// open.
        /// </summary>
        public void Send(string message)
        {
            if (message == null) throw new ArgumentNullException(nameof(message));

            var socket = _Socket;
            if (socket == null || _State != WebSocketState.Open)
                throw new InvalidOperationException("The web socket is not open.");

            var bytes = Encoding.UTF8.GetBytes(message);
            // ClientWebSocket allows one send at a time.
            lock (_SendLock)
            {
                socket.SendAsync(new ArraySegment<byte>(bytes), WebSocketMessageType.Text, true, CancellationToken.None)
                    .GetAwaiter().GetResult();
            }

            RaiseEvent(MessageSent, new MessageEventArgs(message, _IsStomp));
        }

        /// <summary>
        /// Starts the closing handshake; Closed follows once the server answers or the connection
        /// drops. Does nothing unless the socket is connecting or open.
        /// </summary>
        public void Close()
        {
            ClientWebSocket socket;
            lock (_Lock)
            {
                if (_State != WebSocketState.Open && _State != WebSocketState.Connecting) return;
                socket = _Socket;
                if (_State == WebSocketState.Connecting)
                {
                    // Still connecting: give up the attempt, the loop reports Closed.
                    _Cancel.Cancel();
                    return;
                }
                _State = WebSocketState.Closing;
            }

            Task.Run(async () =>
            {
                try
                {
                    await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).ConfigureAwait(false);
                }
                catch
                {
                    // The receive loop reports the end of the connection either way.
                    _Cancel.Cancel();
                }
            });
        }

        private ClientWebSocket CreateSocket()
        {
            var socket = new ClientWebSocket();

            if (_SubProtocol.Length > 0)
                socket.Options.AddSubProtocol(_SubProtocol);

            if (_Proxy != null)
                socket.Options.Proxy = _Proxy;

            if (_Cookies != null && _Cookies.Count > 0)
            {
                socket.Options.Cookies = new CookieContainer();
                foreach (var cookie in _Cookies)
                    socket.Options.Cookies.Add(new Cookie(cookie.Key, cookie.Value, "/", _Uri.Host));
            }

            if (_CustomHeaderItems != null)
                foreach (var header in _CustomHeaderItems)
                    socket.Options.SetRequestHeader(header.Key, header.Value);

            if (!string.IsNullOrEmpty(_UserAgent))
                socket.Options.SetRequestHeader("User-Agent", _UserAgent);

            if (!string.IsNullOrEmpty(_Origin))
                socket.Options.SetRequestHeader("Origin", _Origin);

            // The client socket takes its TLS versions from the process-wide setting, so the
            // asked ones are added to it for a secure connection.
            if (_Uri.Scheme.Equals("wss", StringComparison.OrdinalIgnoreCase) && _SslProtocols != SslProtocols.None)
                ServicePointManager.SecurityProtocol |= (SecurityProtocolType)_SslProtocols;

            return socket;
        }

        private async Task RunAsync(ClientWebSocket socket, CancellationToken cancel)
        {
            short code = 1006;
            string reason = string.Empty;

            try
            {
                await socket.ConnectAsync(_Uri, cancel).ConfigureAwait(false);

                lock (_Lock)
                {
                    if (_State == WebSocketState.Connecting) _State = WebSocketState.Open;
                }
                RaiseEvent(Opened, EventArgs.Empty);

                var buffer = new byte[8192];
                using (var message = new MemoryStream())
                {
                    while (true)
                    {
                        var result = await socket.ReceiveAsync(new ArraySegment<byte>(buffer), cancel).ConfigureAwait(false);

                        if (result.MessageType == WebSocketMessageType.Close)
                        {
                            code = (short)(result.CloseStatus ?? WebSocketCloseStatus.Empty);
                            reason = result.CloseStatusDescription;
                            if (socket.State == System.Net.WebSockets.WebSocketState.CloseReceived)
                                await socket.CloseOutputAsync(WebSocketCloseStatus.NormalClosure, string.Empty, CancellationToken.None).ConfigureAwait(false);
                            break;
                        }

                        message.Write(buffer, 0, result.Count);
                        if (!result.EndOfMessage) continue;

                        // Binary messages are not part of the protocol and are dropped.
                        if (result.MessageType == WebSocketMessageType.Text)
                            OnTextReceived(Encoding.UTF8.GetString(message.GetBuffer(), 0, (int)message.Length));

                        message.SetLength(0);
                    }
                }
            }
            catch (Exception exception)
            {
                // Giving up a connection on purpose is no error.
                if (!cancel.IsCancellationRequested)
                    RaiseEvent(Error, new ErrorEventArgs(exception));
            }
            finally
            {
                lock (_Lock)
                {
                    _State = WebSocketState.Closed;
                }
                socket.Dispose();
                RaiseEvent(Closed, new ClosedEventArgs(code, reason));
            }
        }

        /// <summary>
        /// Heart-beat frames keep the connection alive and are not raised.
        /// </summary>
        private void OnTextReceived(string text)
        {
            if (MessageEventArgs.IsHeartBeat(text, _IsStomp)) return;

            RaiseEvent(MessageReceived, new MessageEventArgs(text, _IsStomp));
        }

        /// <summary>
        /// A handler that throws is reported through Error and does not stop the socket.
        /// </summary>
        private void RaiseEvent<T>(EventHandler<T> handler, T args)
        {
            if (handler == null) return;
            try
            {
                handler(this, args);
            }
            catch (Exception exception)
            {
                if (!ReferenceEquals(handler, Error))
                    RaiseEvent(Error, new ErrorEventArgs(exception));
            }
        }

        private void RaiseEvent(EventHandler handler, EventArgs args)
        {
            if (handler == null) return;
            try
            {
                handler(this, args);
            }
            catch (Exception exception)
            {
                RaiseEvent(Error, new ErrorEventArgs(exception));
            }
        }

        private readonly Uri _Uri;
        private readonly string _SubProtocol;
        private readonly bool _IsStomp;
        private readonly List<KeyValuePair<string, string>> _Cookies;
        private readonly List<KeyValuePair<string, string>> _CustomHeaderItems;
        private readonly string _UserAgent;
        private readonly string _Origin;
        private readonly SslProtocols _SslProtocols;
        private readonly object _Lock = new object();
        private readonly object _SendLock = new object();
        private IWebProxy _Proxy;
        private ClientWebSocket _Socket;
        private CancellationTokenSource _Cancel;
        private WebSocketState _State = WebSocketState.None;
    }
}

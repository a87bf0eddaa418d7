using System;

namespace ObteTo.Gdm.WebSockets
{
    /// <summary>
    /// Protocol version asked for when opening. None lets the socket use RFC 6455, the only
    /// version it speaks.
    /// </summary>
    public enum WebSocketVersion
    {
        None = -1,
        DraftHybi00 = 0,
        DraftHybi10 = 8,
        Rfc6455 = 13
    }

    public enum WebSocketState
    {
        None = -1,
        Connecting = 0,
        Open = 1,
        Closing = 2,
        Closed = 3
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(Exception exception)
        {
            Exception = exception;
        }

        public Exception Exception { get; }
    }

    /// <summary>
    /// Code and Reason come from the server's close frame; a connection lost without one gives
    /// code 1006 (abnormal closure).
    /// </summary>
    public class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(short code, string reason)
        {
            Code = code;
            Reason = reason ?? string.Empty;
        }

        public short Code { get; }
        public string Reason { get; }
    }
}

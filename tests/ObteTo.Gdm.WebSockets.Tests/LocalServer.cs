/*
 * Plays the server end of a web socket on the loopback address for the tests. The constructor
 * starts listening, and Accept takes one connection and answers its opening handshake. SendText,
 * SendClose and Receive then move single short frames over that connection's stream. Every frame
 * method uses the stream set by the latest Accept, so Accept must come first, and calling it again
 * drops the earlier client.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;

namespace ObteTo.Gdm.WebSockets.Tests
{
    // A bare web socket server on 127.0.0.1 (port chosen by the system) that answers the handshake
    // and reads and writes single unfragmented frames.
    internal sealed class LocalServer : IDisposable
    {
        /// <summary>
        /// Port 0 lets the system choose a free port, which Uri reads back.
        /// </summary>
        private readonly TcpListener _Listener = new TcpListener(IPAddress.Loopback, 0);
        private TcpClient _Client;
        private Stream _Stream;

        /// <summary>
        /// Listening starts at once, so a client may connect before Accept is called; its
        /// connection waits in the listener's queue until then.
        /// </summary>
        public LocalServer() { _Listener.Start(); }

        public string Uri => "ws://127.0.0.1:" + ((IPEndPoint)_Listener.LocalEndpoint).Port + "/gdm-ws/notify";

        public void Accept()
        {
            _Client?.Close();
            _Client = _Listener.AcceptTcpClient();
            _Client.ReceiveTimeout = 10000;
            _Stream = _Client.GetStream();
            // The request is read one byte at a time, so nothing after the blank line that ends
            // the headers is taken from the stream.
            var request = new StringBuilder();
            while (!request.ToString().EndsWith("\r\n\r\n")) request.Append((char)_Stream.ReadByte());
            string key = null, protocol = null;
            foreach (var line in request.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                // 18 and 23 are the lengths of the two header names with their colons.
                if (line.StartsWith("Sec-WebSocket-Key:", StringComparison.OrdinalIgnoreCase)) key = line.Substring(18).Trim();
                if (line.StartsWith("Sec-WebSocket-Protocol:", StringComparison.OrdinalIgnoreCase)) protocol = line.Substring(23).Trim();
            }
            // The accept value is the base64 SHA-1 of the client's key followed by the web socket
            // standard's fixed GUID.
            var accept = Convert.ToBase64String(SHA1.Create().ComputeHash(Encoding.ASCII.GetBytes(key + "258EAFA5-E914-47DA-95CA-C5AB0DC85B11")));
            var response = "HTTP/1.1 101 Switching Protocols\r\nUpgrade: websocket\r\nConnection: Upgrade\r\nSec-WebSocket-Accept: " + accept + "\r\n"
                + (protocol != null ? "Sec-WebSocket-Protocol: " + protocol + "\r\n" : "") + "\r\n";
            var bytes = Encoding.ASCII.GetBytes(response);
            _Stream.Write(bytes, 0, bytes.Length);
        }

        public void SendText(string text) => Write(0x81, Encoding.UTF8.GetBytes(text));

        public void SendClose(short code, string reason)
        {
            var payload = new byte[2 + Encoding.UTF8.GetByteCount(reason)];
            // The code goes first, big-endian: 1001 gives 0x03 and then 0xE9.
            payload[0] = (byte)(code >> 8); payload[1] = (byte)code;
            Encoding.UTF8.GetBytes(reason, 0, reason.Length, payload, 2);
            Write(0x88, payload);
        }

        // Reads one client frame (masked, under 126 bytes) and gives its opcode and text.
        public Tuple<int, string> Receive()
        {
            var opcode = _Stream.ReadByte() & 0x0F;
            var length = _Stream.ReadByte() & 0x7F;
            var mask = ReadBytes(4);
            var data = ReadBytes(length);
            // Unmasks by XORing byte i with mask byte i % 4.
            for (var i = 0; i < data.Length; i++) data[i] ^= mask[i % 4];
            return Tuple.Create(opcode, Encoding.UTF8.GetString(data));
        }

        private byte[] ReadBytes(int count)
        {
            var data = new byte[count];
            // Read may return fewer bytes than asked for, hence the loop.
            for (var read = 0; read < count;) read += _Stream.Read(data, read, count - read);
            return data;
        }

        private void Write(byte first, byte[] payload)
        {
            _Stream.WriteByte(first);
            // Server frames go out unmasked, with the length in this one byte, so payloads must
            // stay under 126 bytes.
            _Stream.WriteByte((byte)payload.Length);
            _Stream.Write(payload, 0, payload.Length);
            _Stream.Flush();
        }

        public void HangUp() => _Client.Close();

        public void Dispose()
        {
            _Client?.Close();
            _Listener.Stop();
        }
    }
}

/*
 * Turns one raw socket message into a kind, an optional command, a payload and, for STOMP frames,
 * a header map. All parsing happens once in the constructor, and the results are exposed through
 * read-only properties. A STOMP frame takes its command from its first line, reads headers up to
 * the first blank line, and takes as its body the text between that blank line and the first NUL.
 * Other text is split at its first colon into a type prefix and a payload. IsHeartBeat is a
 * separate static check on a raw STOMP string.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ObteTo.Gdm.WebSockets
{
    public class MessageEventArgs : EventArgs
    {
        /// <summary>
        /// Public callers always get the non-STOMP parsing path.
        /// </summary>
        public MessageEventArgs(string data) : this(data, false)
        {
        }

        internal MessageEventArgs(string data, bool isStomp)
        {
            _IsStomp = isStomp;
            _Data = data;

            // With null data, every field except Data stays at its default, and Headers stays
            // empty.
            if (data != null)
            {
                if (isStomp)
                {
                    var body = data.Split('\n');
                    _Command = body[0].ParseToCommand();
                    var headers = new Dictionary<string, string>(10, StringComparer.OrdinalIgnoreCase);
                    for (var i = 1; i < body.Length; i++)
                    {
                        // A blank line ends the header block, so body lines are never read as
                        // headers.
                        if (body[i].Length == 0)
                        {
                            break;
                        }

                        var ind = body[i].IndexOf(":", StringComparison.Ordinal);
                        // Lines with no colon, or with a colon first (an empty name), are skipped.
                        // For a duplicate name, the first value is kept, compared
                        // case-insensitively.
                        if (ind > 0)
                        {
                            var name = body[i].Substring(0, ind);
                            var value = body[i].Substring(ind + 1).TrimStart();
                            if (!headers.ContainsKey(name))
                            {
                                headers.Add(name, value);
                            }
                        }
                    }

                    var index = data.IndexOf("\n\n", StringComparison.Ordinal);
                    var index2 = data.IndexOf("\0", StringComparison.Ordinal);
                    // For "SEND\na:1\n\n{}\0", index is 8 and index2 is 12, so the body starts at
                    // 10 with length 2, giving "{}". If either marker is missing, the whole frame
                    // stays as Message.
                    if (index > 0 && index2 > index)
                    {
                        index = index + 2;
                        data = data.Substring(index, index2 - index);
                    }
                    _Message = data;
                    // Every STOMP frame is marked Json, whatever its headers say.
                    _Kind = MessageKind.Json;
                    _Headers = new ReadOnlyDictionary<string, string>(headers);
                    return;
                }

                _Kind = MessageKind.Custom;
                _Message = data;

                var iMsgType = data.IndexOf(":", StringComparison.Ordinal);
                // No colon, or a prefix of 0 or 1 characters, leaves Kind as Custom with the whole
                // data as Message. For example, "x:1" stops here.
                if(iMsgType <= 1) return;

                var msgType = data.Substring(0, iMsgType);
                var msgData = data.Substring(iMsgType + 1);

                // Prefixes are compared case-insensitively to enum names, so "json:{}" yields Json
                // with Message "{}".
                if (msgType.Equals(MessageKind.Info.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    _Kind = MessageKind.Info;
                    _Message = msgData;
                }
                else if (msgType.Equals(MessageKind.Json.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    _Kind = MessageKind.Json;
                    _Message = msgData;
                }
                else if (msgType.Equals(MessageKind.Xml.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    _Kind = MessageKind.Xml;
                    _Message = msgData;
                }
                else if (msgType.Equals(MessageKind.Csv.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    _Kind = MessageKind.Csv;
                    _Message = msgData;
                }
                else if (msgType.Equals(MessageKind.Notification.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    _Kind = MessageKind.Notification;
                    _Message = msgData;
                }
                else
                {
                    // An unrecognised prefix is tried as a command. If it gives None, Kind stays
                    // Custom and Message stays the whole data.
                    _Command = msgType.ParseToCommand();
                    if (_Command == MessageCommand.None) return;
                    _Message = msgData;
                    _Kind = MessageKind.Command;
                }
            }
        }

        public string Message => _Message;
        public string Data => _Data;
        public MessageKind Kind => _Kind;
        public bool HasMessage => !string.IsNullOrEmpty(_Message);
        public bool HasData => !string.IsNullOrEmpty(_Data);
        public MessageCommand Command => _Command;
        public ReadOnlyDictionary<string,string> Headers => _Headers;
        public bool IsStomp => _IsStomp;

        private readonly string _Message;
        private readonly string _Data;
        private readonly MessageCommand _Command;
        private readonly MessageKind _Kind;
        private readonly bool _IsStomp;
        /// <summary>
        /// This starts as an empty map, so Headers is never null.
        /// </summary>
        private readonly ReadOnlyDictionary<string, string> _Headers = new ReadOnlyDictionary<string, string>(new Dictionary<string, string>());

        internal static bool IsHeartBeat(string message, bool isStomp)
        {
            if (!isStomp || message is null) return false;

            var index = message.IndexOf("\n\n", StringComparison.Ordinal);
            var index2 = message.IndexOf("\0", StringComparison.Ordinal);
            // "\n\n" and NUL start with different characters, so the two indexes can only match
            // when both are -1. A heartbeat is therefore a frame that contains neither of them,
            // such as a lone "\n".
            return index == index2;
        }
    }
}

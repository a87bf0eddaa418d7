using System;

namespace ObteTo.Gdm.WebSockets
{
    internal static class MessageCommandExtensions
    {
        /// <summary>
        /// Reads a command name case-insensitively, ignoring surrounding white space (a STOMP
        /// line may end in '\r'). Null, numbers and unknown names give None.
        /// </summary>
        internal static MessageCommand ParseToCommand(this string text)
        {
            if (text == null) return MessageCommand.None;

            var name = text.Trim();
            foreach (MessageCommand command in Enum.GetValues(typeof(MessageCommand)))
            {
                if (name.Equals(command.ToString(), StringComparison.OrdinalIgnoreCase))
                {
                    return command;
                }
            }
            return MessageCommand.None;
        }
    }
}

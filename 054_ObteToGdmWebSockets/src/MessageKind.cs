namespace ObteTo.Gdm.WebSockets
{
    /// <summary>
    /// What a received message holds. Custom is the zero value: a message without a known
    /// "type:" prefix keeps it, and so does a message with null data.
    /// </summary>
    public enum MessageKind
    {
        /// <summary>
        /// Plain text without a known prefix
        /// </summary>
        Custom,
        /// <summary>
        /// "info:" text
        /// </summary>
        Info,
        /// <summary>
        /// "json:" text, or the body of a STOMP frame
        /// </summary>
        Json,
        /// <summary>
        /// "xml:" text
        /// </summary>
        Xml,
        /// <summary>
        /// "csv:" text
        /// </summary>
        Csv,
        /// <summary>
        /// A command such as "ping:"; see MessageCommand
        /// </summary>
        Command,
        /// <summary>
        /// "notification:" text, a notification in JSON
        /// </summary>
        Notification
    }
}

namespace ObteTo.Gdm.WebSockets
{
    /// <summary>
    /// None is the zero value, so any message whose command is never set reports None, including
    /// every non-command plain message.
    /// </summary>
    public enum MessageCommand
    {
        /// <summary>
        /// Command is not found
        /// </summary>
        None,
        /// <summary>
        /// Client Authentication
        /// </summary>
        Login,
        /// <summary>
        /// Client Logout operation
        /// </summary>
        Logout,
        /// <summary>
        /// Subscribe to get an entitlement
        /// </summary>
        Subscribe,
        /// <summary>
        /// Unsubscribe to an entitlement to stop receiving ticks
        /// </summary>
        UnSubscribe,
        /// <summary>
        /// Ping server
        /// </summary>
        Ping,
        /// <summary>
        /// Client registration with the server
        /// </summary>
        Register
    }
}

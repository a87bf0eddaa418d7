namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// Describes the set of delimiter characters.
    /// </summary>
    public enum DelimiterKind
    {
        /// <summary>
        /// The delimiter is automatically determined by parsing the specified text.
        /// </summary>
        Automatic = -1,
        /// <summary>
        /// A comma character.
        /// </summary>
        Comma = 0,
        /// <summary>
        /// A semi-colon character.
        /// </summary>
        Semicolon = 1,
        /// <summary>
        /// A tab character.
        /// </summary>
        Tab = 2,
    }
}

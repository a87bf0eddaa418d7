namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// Configuration names for files retrieved using the FILE method.
    /// </summary>
    public enum FileConfigName
    {
        /// <summary>
        /// Path configuration.
        /// </summary>
        FileLocation,

        /// <summary>
        /// Regular expression configuration.
        /// </summary>
        FilePattern,
        
        /// <summary>
        /// Replace the [GdmRequestDate] found in the file with the request date.
        /// </summary>
        FileReplaceDate,

        /// <summary>
        /// Replace the [GdmRequestDate] found in the file with this date.
        /// </summary>
        FileReplaceDateTo
    }
}

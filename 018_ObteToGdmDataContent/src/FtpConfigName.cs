namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// Ftp server configuration names.
    /// </summary>
    public enum FtpConfigName
    {
        /// <summary>
        /// Ftp server configuration.
        /// </summary>
        FtpServer,

        /// <summary>
        /// Username configuration.
        /// </summary>
        Username,

        /// <summary>
        /// Password configuration.
        /// </summary>
        Password,

        /// <summary>
        /// Remote directory configuration.
        /// </summary>
        RemoteDirectory,

        /// <summary>
        /// Replace the [GdmRequestDate] found in the file with the request date.
        /// </summary>
        FileReplaceDate,

        /// <summary>
        /// Regular expression configuration.
        /// </summary>
        FilePattern,

        /// <summary>
        /// Replace the [GdmRequestDate] found in the file with this date.
        /// </summary>
        FileReplaceDateTo
    }
}

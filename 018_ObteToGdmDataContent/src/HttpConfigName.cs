namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// Configuration names for files retrieved using the HTTP method.
    /// </summary>
    public enum HttpConfigName
    {
        /// <summary>
        /// Path configuration.
        /// </summary>
        PageUrl,

        /// <summary>
        /// File name configuration.
        /// </summary>
        FileName,

        /// <summary>
        /// Web page parameters.
        /// </summary>
        HttpParams,
        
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

namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// Configuration names for files retrieved by email.
    /// </summary>
    public enum EmailConfigName
    {
        /// <summary>
        /// EmailServer configuration.
        /// </summary>
        EmailServer,

        /// <summary>
        /// Username configuration.
        /// </summary>
        Username,

        /// <summary>
        /// Password configuration.
        /// </summary>
        Password,
        
        /// <summary>
        /// Regular expression configuration.
        /// </summary>
        FilePattern,

        /// <summary>
        /// Email Server IMAP port configuration.
        /// </summary>
        EmailServerPort,

        /// <summary>
        /// Email server Folder configuration.
        /// </summary>
        EmailServerFolder,

        /// <summary>
        /// Email server protocol.
        /// </summary>
        EmailServerProtocol,

        /// <summary>
        /// Email archive folder.
        /// </summary>
        EmailArchiveFolder,

        /// <summary>
        /// Email from.
        /// </summary>
        EmailFrom,

        /// <summary>
        /// Email subject.
        /// </summary>
        EmailSubject,

        /// <summary>
        /// Mime type.
        /// </summary>
        MimeType,

        /// <summary>
        /// Email content
        /// </summary>
        EmailContent,

        /// <summary>
        /// Replace the [GdmRequestDate] found in the file with the request date.
        /// </summary>
        FileReplaceDate,

        /// <summary>
        /// Replace the [GdmRequestDate] found in the file with this date.
        /// </summary>
        FileReplaceDateTo,

        /// <summary>
        /// Save attachment.
        /// </summary>
        SaveAttachment
    }
}

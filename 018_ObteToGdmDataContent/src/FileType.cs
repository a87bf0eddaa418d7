namespace ObteTo.Gdm.DataContent
{
    /// <summary>
    /// This enumeration list the different file method supported by the application.
    /// </summary>
    public enum FileType
    {
        /// <summary>
        /// The file is an xml file.
        /// </summary>
        Xml,

        /// <summary>
        /// The file is a csv file.
        /// </summary>
        Csv,

        /// <summary>
        /// The file is an xls file.
        /// </summary>
        Xls,

        /// <summary>
        /// The file is html page.
        /// </summary>
        Html,

        /// <summary>
        /// The file is a pdf file.
        /// </summary>
        Pdf,

        /// <summary>
        /// The file is a zip file.
        /// </summary>
        Zip
    }
}

using System;

namespace ObteTo.Gdm.Transforms
{
    internal interface IReportUI
    {
        ReportTask Task { get; }

        void SetReportText(string text);
        void SetResultText(string text);
        void SetStatusText(string text);
        void ShowReport();
        void CloseReport();
    }

    public interface ITransformContext
    {
        bool HasTransforms { get; }
        TransformManager Transforms { get; set; }
    }
    [Flags]
    public enum ExporterOption
    {
        None = 0,
        Children = 1,
        Classes = 2,
        PrettyJson = 4,
        /// <summary>
        /// All is 3 and leaves PrettyJson out, so All does not switch on indented JSON output.
        /// </summary>
        All = Children | Classes
    }

    [Flags]
    public enum ImportExportOption
    {
        None = 0,
        Browsable = 1,
        Interactive = 2,
        Custom = 4,
        KeyIsUri = 8,
        Populate = 16,
        // Set by handlers whose items need what the named server or import step gives (031's
        // type handlers): an updated server, no approval of merged siblings, an item mapping, a
        // redistributable package.
        RequiresUpdatedGdmServer = 32,
        DoNotApproveMergeSiblings = 64,
        RequiresItemMapping = 128,
        CreateRedistributable = 256,
        // Set by the handlers of 009 (Gcb collections and files), 022 (rule lists) and 034
        // (workflow options); no 030 code reads them.
        Collections = 512,
        Files = 1024,
        List = 2048,
        RequiresFileHandle = 4096,
        SupportsReplace = 8192,
        SupportsUriQuery = 16384,
        UseOptions = 32768,
        /// <summary>
        /// This bit sits well above the other flags and still fits in a positive int.
        /// </summary>
        Unsupported = 0x10000000
    }
    [Flags]
    public enum ReportFormat
    {
        None = 0,
        Html = 1,
        Pdf = 2,
        Csv = 4,
        Xls = 8,
        Xlsx = 16,
        Ods = 32,
        Xml = 64,
        Text = 128,
        Excel = Csv | Xls | Xlsx | Ods,
        /// <summary>
        /// Excel (60) plus Html and Pdf gives 63, so Xml and Text are left out of Default.
        /// </summary>
        Default = Excel | Html | Pdf,
        /// <summary>
        /// Every defined format bit combined, 255, so a test against All matches any single format.
        /// Listing Ods again changes nothing, because Default already holds it.
        /// </summary>
        All = Html | Pdf | Default | Ods | Xml | Text
    }
    public static class ReportFormatExtensions
    {
        /// <summary>
        /// True when the format holds any of the spreadsheet formats (Csv, Xls, Xlsx, Ods).
        /// </summary>
        public static bool IsExcel(this ReportFormat format) => (format & ReportFormat.Excel) != 0;
    }

    [Flags]
    public enum ReportLanguage
    {
        None = 0,
        English = 1,
    }
    [Flags]
    public enum ReportOption
    {
        None = 0,
        Unsupported = 1
    }

    /// <summary>
    /// These are plain sequential values, not flags, so they cannot be combined.
    /// </summary>
    internal enum TaskAction
    {
        None = 0,
        Connect = 1,
        Search = 2,
        Export = 3,
        ExportAll = 4,
        Import = 5,
        ImportAll = 6,
        Consolidate = 7
    }

    [Flags]
    public enum TaskOption
    {
        None = 0,
        Interactive = 1,
        SkipXmlErrors = 2,
        IgnoreErrors = 4,
        ShowDetails = 8,
        NoUI = 16,
        Override = 32,
        /// <summary>
        /// Set by 028 Run for a job run from a script; no 030 code reads it.
        /// </summary>
        UseScripting = 64,
        /// <summary>
        /// Silent is 6, both error-skipping bits together, and it does not include NoUI.
        /// </summary>
        Silent = SkipXmlErrors | IgnoreErrors
    }

    public enum TaskStatus
    {
        /// <summary>
        /// Paused is zero, so a new or unassigned TaskStatus value reads as Paused.
        /// </summary>
        Paused = 0,
        Running = 1,
        Failed = 2,
        Success = 3,
    }

    public enum XmlDocumentKind
    {
        None = 0,
        Xml = 1,
        Xsd = 2,
        Xslt = 3,
        Html = 4,
    }
}

/*
 * Turns process-log text into an HTML, PDF or XML report. Transform reads ReportData from the
 * task. ConvertToXml splits the log into numbered entries under a ProcessLogs node. For HTML and
 * PDF, that XML is run through the stylesheet that GetXsl picks for the format.
 */
namespace ObteTo.Gdm.Transforms
{
	using System;
	using System.Xml;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Core;

    #region Public Classes
    public class ProcessLogReportHandler : ReportHandler
    {
        #region Public Class Members

        public class ReportData
        {
            public string Name { get; internal set; }
            public string Description { get; internal set; }
            public DateTime Date { get; internal set; }
            public string ProcessLog { get; internal set; }
            /// <summary>
            /// Log-only form: Name and Description stay null, and Date is DateTime.MinValue, which
            /// ConvertToXml writes as 01-01-0001.
            /// </summary>
            public ReportData(string processLog)
                :
                this(null, null, DateTime.MinValue, processLog)
            {
            }
            public ReportData(string name, string description, DateTime date, string processLog)
            {
                Name = name;
                Description = description;
                Date = date;
                ProcessLog = processLog;
            }
        }
        #endregion //Public Class Members

        #region Constructors
        protected internal ProcessLogReportHandler()
        {
        }
        #endregion //Constructors

        #region Public Properties

        public override Type Type { get { return typeof(ReportData); } }

        /// <summary>
        /// Xml is not listed here, yet Transform still produces it when a task asks for it.
        /// </summary>
        public override ReportFormat Formats { get { return ReportFormat.Html | ReportFormat.Pdf; } }
        #endregion //Public Properties

        #region Public Methods
        /// <summary>
        /// Returns false for missing data or a format other than Html, Pdf or Xml. Otherwise it
        /// stores the output in task.Result and returns task.HasResult.
        /// </summary>
        public override bool Transform(ReportTask task)
        {
            ReportData data = task.GetData<ReportData>();
            if (data == null)
            {
                return false;
            }
            if (task.Format == ReportFormat.Html)
            {
                task.Result = ConvertToHtml(ConvertToXml(data).OuterXml, GetXsl(task.Format));
                return task.HasResult;
            }
            if (task.Format == ReportFormat.Pdf)
            {
                task.Result = ConvertToPdf(ConvertToXml(data).OuterXml, GetXsl(task.Format));
                return task.HasResult;
            }
            if (task.Format == ReportFormat.Xml)
            {
                task.Result = ConvertToXml(data).OuterXml;
                return task.HasResult;
            }
            return false;
        }
        #endregion //Public Methods

        #region Protected Methods
        /// <summary>
        /// Virtual, so a derived handler can change the XML shape that both stylesheets read.
        /// </summary>
        protected virtual XmlNode ConvertToXml(ReportData data)
        {
            XmlNode xmlNode = CreateRootNode();
            XmlNode node = xmlNode.AddNode("ProcessLogs");
            string processLog = data.ProcessLog ?? string.Empty;
            if (!string.IsNullOrEmpty(processLog))
            {
                processLog = processLog.NormalizeNewLine();
            }
            // Lines are split on \r\n after NormalizeNewLine, and empty lines are dropped; a null
            // log yields no entries.
            string[] lines = processLog.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string line in lines)
            {
                // A line becomes an entry only if the text before its first colon is numeric.
                // "2:Copied files" gives a ProcessLog node with text "Copied files" and Type "2",
                // while "Note: done" or a line without a colon is skipped.
                if (line.Length != 0 && line.Contains(":"))
                {
                    int colon = line.IndexOf(":", StringComparison.Ordinal);
                    if (Information.IsNumeric(line.Substring(0, colon)))
                    {
                        // Removes any stray \r or \n left in the text after the colon; leading
                        // spaces after the colon are kept.
                        string entry = Strings.Replace(Strings.Replace(line.Substring(colon + 1), "\r", string.Empty, 1, -1, false), "\n", string.Empty, 1, -1, false);
                        node.AddNode("ProcessLog", entry, true).AddAttribute("Type", line.Substring(0, colon));
                    }
                }
            }
            // Header attributes are added after the entries, so they describe the whole log.
            node.AddAttribute("Name", data.Name);
            node.AddAttribute("Description", data.Description);
            node.AddAttribute("Date", data.Date.ToString("dd-MM-yyyy"));
            return xmlNode;
        }

        /// <summary>
        /// Pdf gets the PDF stylesheet; any other format, Xml included, gets the HTML one.
        /// </summary>
        protected override string GetXsl(ReportFormat format)
        {
            if (format == ReportFormat.Pdf)
            {
                return ResModule.LoadResData("PROCESSLOG_PDF", System.Text.Encoding.UTF8);
            }
            return ResModule.LoadResData("PROCESSLOG_HTML", System.Text.Encoding.UTF8);
        }
        #endregion //Protected Methods
    }
    #endregion //Public Classes

}

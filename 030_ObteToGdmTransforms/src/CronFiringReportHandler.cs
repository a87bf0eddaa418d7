/*
 * Builds a report of the times a cron rule fires within a date range, as HTML, PDF, XML or an
 * Excel workbook. Transform picks the output from the task's format. Every path starts from the
 * XML that ConvertToXml builds. HTML and PDF pass that XML through a stylesheet chosen by GetXsl.
 * ConvertToExcel reads the same XML back to fill a one-column sheet. ReportData carries the rule
 * and the optional range that the task holds.
 */
namespace ObteTo.Gdm.Transforms
{
	using System;
	using System.Xml;
	using ObteTo.Gdm.Base;
	using ObteTo.Gdm.Dialogs;
    using ObteTo.Gdm.Core;

    #region Public Classes
    public class CronFiringReportHandler : ReportHandler
    {
        /// <summary>
        /// Bit mask tested with &amp; in Transform; any format that shares a bit with it is
        /// exported to Excel.
        /// </summary>
        private const ReportFormat ExportFormats = (ReportFormat)60;

        #region Public Class Members

        /// <summary>
        /// Payload that Transform reads through task.GetData; Range may be null, and then the
        /// current calendar year is reported.
        /// </summary>
        public class ReportData
        {
            public CronRule Rule { get; }
            public RangeUri Range { get; }
            public ReportData(CronRule rule, RangeUri range)
            {
                Rule = rule;
                Range = range;
            }
        }
        #endregion //Public Class Members

        #region Constructors
        protected internal CronFiringReportHandler()
        {
        }
        #endregion //Constructors

        #region Public Properties
        public override Type Type { get { return typeof(ReportData); } }
        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Returns false when the task holds no ReportData or the format matches no branch.
        /// Otherwise it stores the output in task.Result and returns task.HasResult. Html, Pdf and
        /// Xml are checked first, so they win even if they also share bits with ExportFormats.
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
                task.Result = ConvertToHtml(ConvertToXml(data.Rule, data.Range).OuterXml, GetXsl(task.Format));
                return task.HasResult;
            }
            if (task.Format == ReportFormat.Pdf)
            {
                task.Result = ConvertToPdf(ConvertToXml(data.Rule, data.Range).OuterXml, GetXsl(task.Format));
                return task.HasResult;
            }
            else if (task.Format == ReportFormat.Xml)
            {
                task.Result = ConvertToXml(data.Rule, data.Range).OuterXml;
                return task.HasResult;
            }
            else if ((task.Format & ExportFormats) != 0)
            {
                task.Result = ConvertToExcel(data.Rule, data.Range);
                return task.HasResult;
            }
            return false;
        }
        #endregion //Public Methods

        #region Protected Methods
        /// <summary>
        /// Defaults to the whole current year, from January 1 at 00:00:00 to December 31 at
        /// 23:59:59 local time. A non-null range replaces that only when it is not open-ended.
        /// </summary>
        protected XmlNode ConvertToXml(CronRule rule, RangeUri range)
        {
            DateTime start = new DateTime(DateTime.Now.Year, 1, 1);
            DateTime end = new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);
            if (range != null && (!range.IsOpenEnded))
            {
                start = range.FromDate;
                end = range.ToDate;
            }
            XmlNode xmlNode = CreateRootNode();
            XmlNode node = xmlNode.AddNode("FiringTimes");
            node.AddAttribute("CronRule", rule.RuleString);
            node.AddAttribute("Description", rule.ToString());
            // From and To are for display with a 12-hour clock. FromDate and ToDate use a compact
            // form that ConvertToExcel parses back, so the two formats must stay in step.
            node.AddAttribute("From", start.ToString("dddd, MMMM dd, yyyy hh:mm:ss tt"));
            node.AddAttribute("To", end.ToString("dddd, MMMM dd, yyyy hh:mm:ss tt"));
            node.AddAttribute("FromDate", start.ToString("dd-MMM-yyyy HH:mm:ss"));
            node.AddAttribute("ToDate", end.ToString("dd-MMM-yyyy HH:mm:ss"));
            // Adds one FiringTime child per date that GetRuleDates yields between start and end.
            // Each child has a compact Date attribute, read by ConvertToExcel, and a readable
            // Value.
            foreach (DateTime date in rule.GetRuleDates(start, end))
            {
                XmlNode firingTime = node.AddNode("FiringTime");
                firingTime.AddAttribute("Date", date.ToString("dd-MMM-yyyy HH:mm:ss"));
                firingTime.AddAttribute("Value", date.ToString("dddd, MMMM dd, yyyy 'at' hh:mm:ss tt"));
            }
            return xmlNode;
        }

        /// <summary>
        /// Builds the XML first and reads the sheet from it, not from the rule, so the workbook
        /// holds exactly the values of the XML report.
        /// </summary>
        protected ExcelFileInfo ConvertToExcel(CronRule rule, RangeUri range)
        {
            XmlNode xmlNode = ConvertToXml(rule, range);
            ExcelFileInfo excelFileInfo = new ExcelFileInfo();
            ExcelWorksheetInfo worksheet = excelFileInfo.Add("Sheet1");
            XmlNode firingnode = xmlNode.SelectSingleNode("//FiringTimes");
            string cronRule = firingnode.GetInnerText("@CronRule", "");
            DateTime fromDate = firingnode.GetValueAsDateTime("@FromDate");
            DateTime toDate = firingnode.GetValueAsDateTime("@ToDate");
            // The only header is a range URI built from the rule string plus the start and end in
            // dd-MM-yyyy HH:mm:ss form, joined by "/default/".
            string[] headers = new string[]
            {
                "range://" + cronRule + "/default/" + fromDate.ToString("dd-MM-yyyy HH:mm:ss") + "/" + toDate.ToString("dd-MM-yyyy HH:mm:ss")
            };
            worksheet.SetHeaderValues(headers);
            worksheet.GetColumn(0).NumberFormat = "*dd-MM-yyyy HH:mm:ss";
            // Firing times fill column 0 from row index 1 downward. A Date that fails to parse
            // falls back to default(DateTime) and is written as 01-01-0001 00:00:00.
            int row = 1;
            foreach (XmlNode firingTime in firingnode.SelectNodes("FiringTime"))
            {
                worksheet.SetValue(row, 0, firingTime.GetAttributeValueAsDateTime("Date", default(DateTime)).ToString("dd-MM-yyyy HH:mm:ss"));
                row++;
            }
            worksheet.AutoFitColumns(headers.Length);
            return excelFileInfo;
        }

        /// <summary>
        /// Only Pdf gets the PDF stylesheet; every other format, Html included, gets the HTML one.
        /// </summary>
        protected override string GetXsl(ReportFormat format)
        {
            if (format == ReportFormat.Pdf)
            {
                return ResModule.LoadResData("FIRINGTIMES_PDF", System.Text.Encoding.UTF8);
            }
            return ResModule.LoadResData("FIRINGTIMES_HTML", System.Text.Encoding.UTF8);
        }
        #endregion //Protected Methods
    }
    #endregion //Public Classes

}

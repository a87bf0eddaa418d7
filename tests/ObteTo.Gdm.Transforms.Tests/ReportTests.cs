using System;
using System.IO;
using System.Linq;
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Transforms.Tests
{
    public class ReportTests
    {
        private static XmlDocument SaveToXml(TransformManager manager, ReportTask task)
        {
            var file = Path.GetTempFileName();
            try
            {
                Assert.True(manager.SaveToXml(task, file));
                var doc = new XmlDocument();
                doc.Load(file);
                return doc;
            }
            finally
            {
                File.Delete(file);
            }
        }

        // The process-log report: one entry per "type:text" line, other lines left out.
        [Fact]
        public void ProcessLogReportListsTypedLines()
        {
            var manager = Manager.New();
            var data = new ProcessLogReportHandler.ReportData("load", "nightly load", new DateTime(2024, 3, 15),
                "1:started\n2:time: 10:00\nno type here\nx:skipped\r\n3:done");
            var doc = SaveToXml(manager, new ReportTask(data, new ProcessLogReportHandler()));
            var logs = doc.SelectSingleNode("//ProcessLogs");
            Assert.Equal("load", logs.Attributes["Name"].Value);
            Assert.Equal("15-03-2024", logs.Attributes["Date"].Value);
            var entries = logs.SelectNodes("ProcessLog").Cast<XmlElement>().Select(e => e.GetAttribute("Type") + "=" + e.InnerText).ToArray();
            Assert.Equal(new[] { "1=started", "2=time: 10:00", "3=done" }, entries);
        }

        // The error report: the handler is found by the data's type; the message and each inner error are listed.
        [Fact]
        public void ExceptionReportListsInnerErrors()
        {
            var manager = Manager.New();
            var error = new InvalidOperationException("outer", new ArgumentException("inner"));
            var task = new ReportTask(error, ReportFormat.Xml);
            Assert.True(task.IsValid);
            var doc = SaveToXml(manager, task);
            Assert.Equal("outer", doc.SelectSingleNode("//Exception/Message").InnerText);
            Assert.Equal("inner", doc.SelectSingleNode("//Exception/InnerException/Message").InnerText);
            // Data no handler takes makes no valid report.
            Assert.False(new ReportTask(new Version(1, 0)).IsValid);
        }

        // The cron-rule report: each firing time of the rule within the range.
        [Fact]
        public void CronRuleReportListsFiringTimes()
        {
            var manager = Manager.New();
            var range = new RangeUri(FrequencyMethod.Daily, ScaleMethod.Default, new DateTime(2024, 3, 14), new DateTime(2024, 3, 19, 23, 59, 59));
            var data = new CronFiringReportHandler.ReportData(new CronRule("0 30 9 ? * MON-FRI *"), range);
            var doc = SaveToXml(manager, new ReportTask(data, new CronFiringReportHandler()));
            var dates = doc.SelectNodes("//FiringTimes/FiringTime").Cast<XmlElement>().Select(e => e.GetAttribute("Date")).ToArray();
            Assert.Equal(new[] { "14-Mar-2024 09:30:00", "15-Mar-2024 09:30:00", "18-Mar-2024 09:30:00", "19-Mar-2024 09:30:00" }, dates);
        }

        // A list of texts saved as a spreadsheet: one value per row under the (empty) header row.
        [Fact]
        public void TextListIsSavedAsSpreadsheet()
        {
            var manager = Manager.New();
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            try
            {
                Assert.True(manager.SaveToExcel(new ReportTask(new[] { "alpha", "beta" }), file));
                var lines = File.ReadAllLines(file);
                Assert.Equal(new[] { "", "alpha", "beta" }, lines);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // Copying an error report puts the error's text on the clipboard.
        [Fact]
        public void ErrorReportIsCopiedAsText()
        {
            var manager = Manager.New();
            Assert.True(manager.CopyToClipboard(new ReportTask(new InvalidOperationException("copied error"))));
            Assert.Contains("copied error", System.Windows.Forms.Clipboard.GetText());
        }
    }
}

/*
 * Two tests drive screens against the local Server. The other two build a report handler nested
 * privately in a screen or the manager, together with its nested ReportData, through reflection.
 * They run Transform on an HTML ReportTask and count the table rows of the result.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Ixbetia.WinACL;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gdm.Types.Tests
{
    // The jobs that read the manager's own lists and stylesheets: the template property screen's
    // structure choices, the transform file check, a type report and the digest preview.
    public class ResourceJobTests
    {
        /// <summary>
        /// Counts the exact "&lt;tr&gt;" tags and drops one, taken as the header row: a table with
        /// three such tags gives 2. Rows written with attributes on the tag are not counted.
        /// </summary>
        private static int Rows(string html) => Regex.Matches(html, "<tr>").Count - 1;

        [Fact]
        public void TheTemplatePropertyScreenOffersTheStructureChoices()
        {
            using (var server = new Server())
            using (var form = new frmTemplateProperty(server.NewManager(administrator: true), null, null, null, false, TemplatePropertyPage.Structure))
            {
                // The structure page is offered from server version 4.2 on.
                var version = server.Answer("<getBuildVersionResponse xmlns=\"http://www.lorvidex.com\"><return>Version 6.1.0</return></getBuildVersionResponse>");
                // Showing the screen makes it ask the server for its build version, which the
                // queued answer replies to. The choices are checked only after that call is done.
                form.Show();
                Assert.True(version.Wait(10000));
                Assert.Equal(new[] { "AllowDuplicates", "Overwrite", "Daily", "Transactional" }, form.cmbUpdateStrategy.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(new[] { "None", "Days", "Rows", "Year" }, form.cmbPartitionType.Items.Cast<object>().Select(i => i.ToString()));
                Assert.Equal(new[] { "None", "Index", "Dimension", "Measure", "Status", "Year" }, form.cmbColumnType.Items.Cast<object>().Select(i => i.ToString()));
            }
        }

        [Fact]
        public void ATransformFileWithAListedExtensionIsAcceptedAndAnotherRefused()
        {
            // A fresh temporary directory for each run, deleted with its contents in the finally
            // block.
            var dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            try
            {
                using (var server = new Server())
                {
                    var manager = server.NewManager(administrator: true);
                    manager.TransformTypes = new TransformInfos();
                    Transform created = null;
                    // Runs the new transform screen once for a file and returns the Transform the
                    // manager passed to its Callback, or null when none was passed.
                    Transform Save(string filename)
                    {
                        created = null;
                        // The callback keeps the Transform carried in WParam and marks the event
                        // handled.
                        manager.Callback = (s, e) => { created = (Transform)e.WParam; e.Handled = true; };
                        var timer = new Timer { Interval = 200 };
                        // Every 200 ms, any open message box form is closed with OK, so a message
                        // shown during the click does not block the test.
                        timer.Tick += (s, e) => { foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToArray()) box.DialogResult = DialogResult.OK; };
                        timer.Start();
                        using (var form = new frmTransform(manager, null))
                        {
                            form.txtCode.Text = "REPORT";
                            form.txtName.Text = "Report";
                            form.cmbCategory.Text = "Reports";
                            form.txtFilename.Text = filename;
                            form.GetType().GetMethod("btnOK_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                        }
                        timer.Dispose();
                        return created;
                    }

                    // Both files hold the same text and only the extension differs, so the outcome
                    // depends on the extension alone.
                    File.WriteAllText(Path.Combine(dir, "report.xsl"), "<xsl:stylesheet/>");
                    File.WriteAllText(Path.Combine(dir, "report.txt"), "<xsl:stylesheet/>");
                    // An accepted file gives a Transform whose Content is the file's text.
                    Assert.Equal("<xsl:stylesheet/>", Save(Path.Combine(dir, "report.xsl"))?.Content);
                    Assert.Null(Save(Path.Combine(dir, "report.txt")));
                }
            }
            finally { Directory.Delete(dir, true); }
        }

        [Fact]
        public void TheHolidayCalendarReportHoldsARowPerHoliday()
        {
            // The manager's holiday calendar report, through the handler it makes for it.
            var handlerType = typeof(TypesManager).GetNestedType("HolidayCalendarReportHandler", BindingFlags.NonPublic);
            // The handler's constructor is not public, so CreateInstance is told to allow
            // non-public constructors.
            var handler = (ReportHandler)Activator.CreateInstance(handlerType, true);
            // ReportData is built from a calendar type whose algorithm has two semicolon-separated
            // parts, with a null second argument. The report is expected to hold two rows.
            var data = Activator.CreateInstance(handlerType.GetNestedType("ReportData"), new CalendarType { Code = "UK", Name = "England", Algorithm = "GF;EM" }, null);
            var task = new ReportTask(data, handler, ReportFormat.Html);

            Assert.True(handler.Transform(task));
            var html = (string)task.Result;
            Assert.Equal(2, Rows(html));
            Assert.Contains("Good Friday", html);
        }

        [Fact]
        public void TheDigestPreviewIsMadeFromTheBuiltInTemplateAndSample()
        {
            var handlerType = typeof(frmNotificationOptions).GetNestedType("DigestReportHandler", BindingFlags.NonPublic);
            var handler = (ReportHandler)Activator.CreateInstance(handlerType, true);
            // The sample is passed before the template, and both are read from the built-in
            // resources.
            var data = Activator.CreateInstance(handlerType.GetNestedType("ReportData", BindingFlags.NonPublic), ResModule.LoadResData("DIGEST_SAMPLE"), ResModule.LoadResData("DIGEST_TEMPLATE"));
            var task = new ReportTask(data, handler, ReportFormat.Html);

            Assert.True(handler.Transform(task));
            Assert.Equal(2, Rows((string)task.Result));
        }
    }
}

using Microsoft.Win32;
using System;
using System.IO;
using System.Linq;
using ObteTo.Gdm.Settings;
using Xunit;

namespace ObteTo.Gdm.Settings.Tests
{
    public class ErrorReportTests
    {
        // As SettingsJobTests starts them (the first start is the one kept).
        static ErrorReportTests()
        {
            Registry.CurrentUser.DeleteSubKeyTree(SettingsManager.AppRootPath + "\\Settings\\" + Reader.Key, false);
            SettingsManager.Initialize(Reader.IdeSettings());
        }

        /// <summary>
        /// With error reporting and logging on (Options > Error Reporting), an error's report is saved to the error logs, and
        /// the report stylesheet makes a page of it holding the message and the values given.
        /// </summary>
        [Fact]
        public void SavedErrorReportTransforms()
        {
            string folder = GdmGlobals.GetAppErrLogs();
            string[] before = Directory.GetFiles(folder, "Error_*.xml");
            SettingsManager.SetValue("UseErrorReport", true);
            SettingsManager.SetValue("LogErrors", true);
            SettingsManager.Save();
            try
            {
                ErrorReport.NewErr("Pricing", new InvalidOperationException("Curve not found"),
                                   new System.Collections.Hashtable { { "CurveUri", "gdm://curves/brent" } });
                string saved = Directory.GetFiles(folder, "Error_*.xml").Except(before).Single();
                try
                {
                    string page = ErrorReport.Transform(saved);
                    Assert.Contains("<title>Error Report</title>", page);
                    Assert.Contains("Curve not found", page);
                    Assert.Contains("gdm://curves/brent", page);
                    Assert.Contains("Pricing", page);
                }
                finally
                {
                    File.Delete(saved);
                }
            }
            finally
            {
                SettingsManager.SetValue("UseErrorReport", false);
                SettingsManager.SetValue("LogErrors", false);
                SettingsManager.Save();
            }
        }
    }
}

/*
 * Reads the plug-in's settings definition and a report handler from its own code and checks both.
 * SettingsManager is shared static state, so the value written here is put back before the test
 * ends. The report handler and its nested ReportData type are non-public, so both are reached
 * through reflection. The handler's Transform fills the task's Result with HTML.
 */
using System;
using System.Reflection;
using System.Text.RegularExpressions;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Transforms;
using Xunit;

namespace ObteTo.Gcb.Extensibility.Tests
{
    // The plug-in's settings definition and a calendar report, both read from its own resources.
    public class ResourceJobTests
    {
        [Fact]
        public void ThePluginSettingsAreAttachedAndReadBack()
        {
            // What GdmPlugin.OnStartup attaches before it connects.
            Assert.True(SettingsManager.Attach(ResModule.LoadResData("GCBSETTINGS")));

            Assert.True(SettingsManager.ContainsKey("CurveBehavior"));
            Assert.Equal(20, SettingsManager.GetValueAsInteger("ChartSurfaceType"));
            Assert.Equal(13, SettingsManager.GetValueAsInteger("ChartPalette"));
            // The fallback passed is true, so a false here comes from the attached definition.
            Assert.False(SettingsManager.GetValueAsBoolean("ExportCurveDependents", true));
            SettingsManager.SetValue("CurveGridPlacement", 1);
            Assert.Equal(1, SettingsManager.GetValueAsInteger("CurveGridPlacement", 3));
            // Leaves the shared setting at 3 rather than the 1 written above.
            SettingsManager.SetValue("CurveGridPlacement", 3);
        }

        [Fact]
        public void TheHolidayCalendarReportHoldsARowPerHoliday()
        {
            // The handler GcbManager makes for its holiday calendar report.
            var handlerType = typeof(GcbManager).GetNestedType("HolidayCalendarReportHandler", BindingFlags.NonPublic);
            var handler = (ReportHandler)Activator.CreateInstance(handlerType, true);
            var data = Activator.CreateInstance(handlerType.GetNestedType("ReportData"), new CalendarType { Code = "UK", Name = "England", Algorithm = "GF;EM" }, null);
            var task = new ReportTask(data, handler, ReportFormat.Html);

            Assert.True(handler.Transform(task));
            var html = (string)task.Result;
            // One <tr> is not a holiday row, so three matches mean two holidays.
            Assert.Equal(2, Regex.Matches(html, "<tr>").Count - 1);
            Assert.Contains("Easter Monday", html);
        }
    }
}

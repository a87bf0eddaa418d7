/*
 * Gives the TypesManager nested handlers that turn report requests into HTML, PDF, XML or Excel
 * output, plus handlers that list manager items for import and export. Each report handler reads
 * its ReportData from the ReportTask and builds one XML document in ConvertToXml. That document
 * goes either to an XSL-based conversion or, for Excel, to ConvertToExcel, which reads attributes
 * back from the same XML. CalendarReportHandlerUI adds a pair of year spinners and a Show command.
 * The rollover handler loads those years from its data in InitializeTask, and ShowCalendar writes
 * the aligned range back before the report is shown again. The import/export handlers each expose
 * one manager collection as ItemInfo entries in the GDMXGD21 format.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Base.API;
using ObteTo.Gdm.Controls;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Security;
using ObteTo.Gdm.Settings;
using ObteTo.Gdm.Tools;
using ObteTo.Gdm.Transforms;
using Ixbetia;
using Ixbetia.WinACL;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Xml.XPath;
using Xt = XtremeCommandBars;
using Xtp = XtremeDockingPane;

namespace ObteTo.Gdm.Types
{
    public partial class TypesManager : DialogsManager, IGdmAPI, IGdmBaseAPI, ITransformContext, ISecurityContext, IToolsContext, ITypeLists, IQuickLists,
        IManagedTypeActions, IPopulateLists<QuickType>, IPopulateLists<MetaType>
    {
        private partial class CalendarReportHandler : CalendarReportHandlerUI
        {
            /// <summary>
            /// Payload pairing a quoting range with a rollover range. Only Quoting can be replaced
            /// after construction, and only from within the assembly.
            /// </summary>
            public class ReportData
            {
                public RangeUri Quoting { get; internal set; }
                public RangeUri Rollover { get; }

                public ReportData(RangeUri quoting, RangeUri rollover)
                {
                    Quoting = quoting;
                    Rollover = rollover;
                }
            }
        }

        /// <summary>
        /// Reports the rollover expiry dates of one calendar type over a range. The user can narrow
        /// the range to whole years with the inherited spinners and rerun the report.
        /// </summary>
        private class RolloverExpiryReportHandler : CalendarReportHandlerUI
        {
            private readonly TypesManager _Manager;
            /// <summary>
            /// Data of the task being shown. InitializeTask sets it, ShowCalendar rewrites its
            /// Range and Uninitialize clears it, so the Show command does nothing before a task
            /// with data has been initialised.
            /// </summary>
            private ReportData _Data;

            /// <summary>
            /// Names the nested ReportData as this handler's payload type, the same type that
            /// Transform and InitializeTask read from the task.
            /// </summary>
            public override Type Type { get { return typeof(ReportData); } }

            protected internal RolloverExpiryReportHandler(TypesManager manager)
            {
                _Manager = manager;
            }

            /// <summary>
            /// Picks the output by task format and stores it in task.Result. Success is reported
            /// through task.HasResult rather than assumed, and a task without data yields false.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                var data = task.GetData<ReportData>();

                if (data == null)
                {
                    // No data
                    return false;
                }

                if (task.Format == ReportFormat.Html)
                {
                    // The XSL for each format comes from an embedded UTF-8 resource, so that
                    // resource and the element and attribute names built in ConvertToXml must stay
                    // in step.
                    task.Result = ConvertToHtml(
                        ConvertToXml(data.Type, data.Range).OuterXml,
                        ResModule.LoadResData("ROLLOVEREXPIRIES_HTML", Encoding.UTF8));

                    return task.HasResult;
                }

                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(
                        ConvertToXml(data.Type, data.Range).OuterXml,
                        ResModule.LoadResData("ROLLOVEREXPIRIES_PDF", Encoding.UTF8));

                    return task.HasResult;
                }

                if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml(data.Type, data.Range).OuterXml;

                    return task.HasResult;
                }

                // Html, Pdf and Xml are matched by equality, but Excel is tested as a bit. Any
                // format value that is not exactly one of the first three but contains the Excel
                // bit therefore ends up here.
                if ((task.Format & ReportFormat.Excel) > 0)
                {
                    task.Result = ConvertToExcel(data.Type, data.Range);

                    return task.HasResult;
                }

                return false;
            }

            /// <summary>
            /// Builds a root holding one Rollovers element. If the type or range is missing, the
            /// type's base type is not a rollover, or the range is open-ended, that element is
            /// returned with no attributes or children.
            /// </summary>
            protected XmlNode ConvertToXml(CalendarType type, RangeUri range)
            {
                var rootNode = ReportHandler.CreateRootNode();
                var node = rootNode.AddNode("Rollovers");

                if (type == null || range == null || !type.BaseType.IsRollover() || range.IsOpenEnded)
                {
                    return rootNode;
                }

                node.AddAttribute("Code", type.Code);
                node.AddAttribute("Name", type.Name);
                node.AddAttribute("Description", type.Description);
                // Each bound is written twice: From/To as "MMMM dd, yyyy" text for display, and
                // FromDate/ToDate in the culture's long date pattern for ConvertToExcel to parse
                // back. For example, 1 March 2024 gives From "March 01, 2024".
                node.AddAttribute("From", range.FromDate.ToString("MMMM dd, yyyy"));
                node.AddAttribute("To", range.ToDate.ToString("MMMM dd, yyyy"));
                node.AddAttribute("FromDate", range.FromDate.ToString("D"));
                node.AddAttribute("ToDate", range.ToDate.ToString("D"));

                // The API is asked about this one type URI only. The returned table must have
                // exactly two columns, read as an index in column 0 and a date in column 1.
                var results = _Manager.API.GetRolloverExpiryDates(new[] { type.Uri }, range);

                // A null, empty or differently shaped result leaves Rollovers with its header
                // attributes but no Rollover children.
                if (results == null || !results.HasValues || results.ColumnCount != 2)
                {
                    return rootNode;
                }

                foreach (ViewPropertyRow result in results.Rows)
                {
                    var rolloverNode = node.AddNode("Rollover");
                    var rolloverDate = CoreGlobals.ParseDateTime(result[1]);

                    rolloverNode.AddAttribute("Index", result[0]);
                    // A date that IsMinOrMax flags gets an empty Value. Otherwise a cell parsing
                    // to 15 March 2024 gives "Friday, March 15, 2024".
                    rolloverNode.AddAttribute("Value", rolloverDate.IsMinOrMax() ? string.Empty : rolloverDate.ToString("dddd, MMMM dd, yyyy"));
                }

                return rootNode;
            }

            /// <summary>
            /// Builds the sheet from the XML rather than from the API, so the Excel output lists
            /// the same rows as the other formats.
            /// </summary>
            protected ExcelFileInfo ConvertToExcel(CalendarType type, RangeUri range)
            {
                var document = ConvertToXml(type, range);
                var fileInfo = new ExcelFileInfo();
                var worksheetInfo = fileInfo.Add("Sheet1");
                var rolloverCode = document.GetInnerText(@"//Rollovers/@Code");
                var rollovers = document.SelectSingleNode(@"//Rollovers");
                var rolloverFromDate = rollovers.GetValueAsDateTime("@FromDate");
                var rolloverToDate = rollovers.GetValueAsDateTime("@ToDate");
                var headerValues = new[] { $@"range://{rolloverCode}/default/{rolloverFromDate.ToString(@"dd-MM-yyyy")}/{rolloverToDate.ToString(@"dd-MM-yyyy")}", "Value" };

                worksheetInfo.SetHeaderValues(headerValues);
                // Column 1 receives dates as dd-MM-yyyy strings, and this number format is applied
                // to that column.
                worksheetInfo.GetColumn(1).NumberFormat = @"*dd-MM-yyyy";

                // Row 0 carries the headers, so data rows start at 1.
                var index = 1;

                foreach (XmlNode node in rollovers.SelectNodes("Rollover"))
                {
                    worksheetInfo.SetValue(index, 0, node.GetAttributeValue("Index"));
                    // ConvertToXml wrote Value in a long display form, so it is parsed back to a
                    // DateTime here and reformatted to dd-MM-yyyy.
                    worksheetInfo.SetValue(index, 1, node.GetAttributeValueAsDateTime("Value").ToString(@"dd-MM-yyyy"));
                    index++;
                }

                worksheetInfo.AutoFitColumns(headerValues.Length);

                return fileInfo;
            }

            /// <summary>
            /// Keeps the task's data and loads the spinners with the start and end years of its
            /// range. A task without data leaves the spinners at their previous values.
            /// </summary>
            protected override void InitializeTask(ReportTask task)
            {
                _Data = task.GetData<ReportData>();

                if (_Data == null)
                {
                    return;
                }

                udFrom.Value = _Data.Range.FromDate.Year;
                udTo.Value = _Data.Range.ToDate.Year;
            }

            protected override void ShowCalendar()
            {
                if (_Data == null)
                {
                    return;
                }

                // Align receives the chosen from and to years, and the range it returns replaces
                // the stored one so that ShowReport and later runs use it. When reached through
                // CmdExecute, Validate has already made from no later than to, with a span of at
                // most 25.
                _Data.Range = _Data.Range.Align(Convert.ToInt32(udFrom.Value), Convert.ToInt32(udTo.Value));

                ShowReport();
            }

            /// <summary>
            /// Drops the task data before base cleanup, so a later Show does nothing until a new
            /// task is initialised.
            /// </summary>
            protected override void Uninitialize()
            {
                _Data = null;

                base.Uninitialize();
            }

            /// <summary>
            /// Payload for this handler. Range is settable because ShowCalendar replaces it with
            /// the year-aligned range.
            /// </summary>
            public class ReportData
            {
                public CalendarType Type { get; }
                public RangeUri Range { get; set; }

                public ReportData(CalendarType type, RangeUri range)
                {
                    Type = type;
                    Range = range;
                }
            }
        }

        /// <summary>
        /// Reports the times a timer fires within a range, taking the XSL for each format from
        /// GetXsl instead of from fixed resources.
        /// </summary>
        private class TimerFiringReportHandler : CronFiringReportHandler
        {
            public override Type Type { get { return typeof(ReportData); } }

            protected internal TimerFiringReportHandler()
            {
            }

            /// <summary>
            /// Uses the same dispatch as the rollover handler: exact matches for Html, Pdf and Xml,
            /// a bit test for Excel, and false for any other format or for missing data.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                var data = task.GetData<ReportData>();

                if (data == null)
                {
                    // No data
                    return false;
                }

                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml(data.Timer, data.Range).OuterXml, GetXsl(task.Format));
                    return task.HasResult;
                }

                if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml(data.Timer, data.Range).OuterXml, GetXsl(task.Format));
                    return task.HasResult;
                }

                if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml(data.Timer, data.Range).OuterXml;
                    return task.HasResult;
                }

                if ((task.Format & ReportFormat.Excel) > 0)
                {
                    task.Result = ConvertToExcel(data.Timer, data.Range);
                    return task.HasResult;
                }

                return false;
            }

            protected XmlNode ConvertToXml(StandardTimer timer, RangeUri range)
            {
                var rootNode = ReportHandler.CreateRootNode();
                // With no range, or an open-ended one, the window defaults to the current calendar
                // year. In 2025 that is 01-Jan-2025 00:00:00 to 31-Dec-2025 23:59:59.
                var fromDate = new DateTime(DateTime.Now.Year, 1, 1);
                var toDate = new DateTime(DateTime.Now.Year, 12, 31, 23, 59, 59);

                if (range != null && !range.IsOpenEnded)
                {
                    fromDate = range.FromDate;
                    toDate = range.ToDate;
                }

                var node = rootNode.AddNode("FiringTimes");

                // Interval timers are labelled "Interval" instead of with their cron expression.
                // Only they receive the Interval, Start and End attributes below.
                node.AddAttribute("CronRule", timer.RepeatInterval > 0 ? "Interval" : timer.CronExpression);
                node.AddAttribute("Description", timer.ToString());
                // Display strings use the 12-hour hh with an AM/PM designator. FromDate, ToDate
                // and each firing Date use the 24-hour HH instead, and ConvertToExcel parses those
                // back.
                node.AddAttribute("From", fromDate.ToString("dddd, MMMM dd, yyyy hh:mm:ss tt"));
                node.AddAttribute("To", toDate.ToString("dddd, MMMM dd, yyyy hh:mm:ss tt"));
                node.AddAttribute("Calendar", CalendarInfo.GetCalendar(timer.CalendarCode).Name);
                node.AddAttribute("OnlyOnHolidays", timer.RunOnlyOnHolidays ? "1" : "0");

                node.AddAttribute("FromDate", fromDate.ToString("dd-MMM-yyyy HH:mm:ss"));
                node.AddAttribute("ToDate", toDate.ToString("dd-MMM-yyyy HH:mm:ss"));

                if (timer.RepeatInterval > 0)
                {
                    node.AddAttribute("Interval", timer.RepeatInterval.ToString());
                    node.AddAttribute("Start", timer.StartTime.ToString("dddd, MMMM dd, yyyy hh:mm:ss tt"));
                    // An end time that IsMinOrMax flags is shown as "Undefined".
                    node.AddAttribute("End", timer.EndTime.IsMinOrMax() ? "Undefined" : timer.EndTime.ToString("dddd, MMMM dd, yyyy hh:mm:ss tt"));
                }

                // Adds one FiringTime element for each time GetFiringTimes yields between the
                // window bounds, in the order they are yielded.
                foreach (var firingTime in timer.GetFiringTimes(fromDate, toDate))
                {
                    var firingTimeNode = node.AddNode("FiringTime");

                    firingTimeNode.AddAttribute("Date", firingTime.ToString("dd-MMM-yyyy HH:mm:ss"));
                    firingTimeNode.AddAttribute("Value", firingTime.ToString("dddd, MMMM dd, yyyy 'at' hh:mm:ss tt"));
                }

                return rootNode;
            }

            /// <summary>
            /// Produces a single-column sheet of firing times, parsed from the Date attributes of
            /// the XML.
            /// </summary>
            protected ExcelFileInfo ConvertToExcel(StandardTimer timer, RangeUri range)
            {
                var document = ConvertToXml(timer, range);
                var fileInfo = new ExcelFileInfo();
                var worksheetInfo = fileInfo.Add("Sheet1");
                var firingTimes = document.SelectSingleNode(@"//FiringTimes");
                var firingFromDate = firingTimes.GetValueAsDateTime("@FromDate");
                var firingToDate = firingTimes.GetValueAsDateTime("@ToDate");
                var firingCalendar = firingTimes.GetInnerText("@Calendar");
                var headerValues = new[] { $@"range://{firingCalendar}/default/{firingFromDate.ToString(@"dd-MM-yyyy HH:mm:ss")}/{firingToDate.ToString(@"dd-MM-yyyy HH:mm:ss")}" };

                worksheetInfo.SetHeaderValues(headerValues);
                worksheetInfo.GetColumn(0).NumberFormat = @"*dd-MM-yyyy HH:mm:ss";

                var index = 1;

                foreach (XmlNode node in firingTimes.SelectNodes("FiringTime"))
                {
                    // Only the 24-hour Date attribute is exported; the display Value is left out.
                    worksheetInfo.SetValue(index, 0, node.GetAttributeValueAsDateTime("Date").ToString(@"dd-MM-yyyy HH:mm:ss"));
                    index++;
                }

                worksheetInfo.AutoFitColumns(headerValues.Length);

                return fileInfo;
            }

            /// <summary>
            /// Payload for this handler. Both members are fixed at construction, so the range
            /// cannot change after the data is created.
            /// </summary>
            public class ReportData
            {
                public StandardTimer Timer { get; }
                public RangeUri Range { get; }

                public ReportData(StandardTimer timer, RangeUri range)
                {
                    Timer = timer;
                    Range = range;
                }
            }
        }

        /// <summary>
        /// Base for calendar report handlers. It adds From and To year spinners and a Show command
        /// that validates them and then calls ShowCalendar.
        /// </summary>
        private abstract class CalendarReportHandlerUI : ReportHandlerUI
        {
            protected NumericUpDown udFrom;
            protected NumericUpDown udTo;

            protected override void InitializeControls(Control.ControlCollection controls)
            {
                // Both spinners accept years 1 to 9999 and start at 1 until a derived handler's
                // InitializeTask loads real years.
                udFrom = new NumericUpDown()
                {
                    Minimum = 1,
                    Maximum = 9999,
                    Value = 1,
                    Size = new Size(50, 20),
                    TextAlign = HorizontalAlignment.Center,
                };

                controls.Add(udFrom);

                udTo = new NumericUpDown()
                {
                    Minimum = 1,
                    Maximum = 9999,
                    Value = 1,
                    Size = new Size(50, 20),
                    TextAlign = HorizontalAlignment.Center,
                };

                controls.Add(udTo);
            }

            protected override void InitializeActions(Xt.CommandBarActions control)
            {
                // The ViewCalendar command id must match the id checked in CmdExecute, or the Show action does
                // nothing.
                GdmExtensions.Add(control, CmdIds.ViewCalendar, "Show", string.Empty, ResModule.LoadResMenuString("Report", 837), true, false, true);
            }

            /// <summary>
            /// Any other command id is ignored, and ShowCalendar runs only when validation passes.
            /// </summary>
            protected override void CmdExecute(Xt.CommandBarControl control)
            {
                if (control.Id == CmdIds.ViewCalendar && Validate())
                {
                    ShowCalendar();
                }
            }

            /// <summary>
            /// Derived handlers override this to rebuild their range from the spinners; the base
            /// does nothing.
            /// </summary>
            protected virtual void ShowCalendar()
            {
            }

            /// <summary>
            /// Returns true when From is not after To and the two years differ by at most 25. Along
            /// the way it may swap the spinner values or move focus to one of them.
            /// </summary>
            protected virtual bool Validate()
            {
                if (udFrom.Value > udTo.Value)
                {
                    // On Yes the two values are swapped and checking continues with the span test.
                    // On any other answer the From spinner gets focus and validation fails.
                    if (TaskDialog.Show(ResModule.LoadResString(412), TaskDialogIcon.Information, TaskDialogButton.Yes | TaskDialogButton.No) == TaskDialogButton.Yes)
                    {
                        var value = udFrom.Value;

                        udFrom.Value = udTo.Value;
                        udTo.Value = value;
                    }
                    else
                    {
                        udFrom.Select();

                        return false;
                    }
                }

                // The limit applies to the difference, so 2000 to 2025 passes while 2000 to 2026
                // fails. A swapped 2030 and 2000 becomes 2000 to 2030 and is then rejected here.
                if (udTo.Value - udFrom.Value > 25)
                {
                    TaskDialog.Show(ResModule.LoadResString(413), TaskDialogIcon.Error, TaskDialogButton.OK);
                    udTo.Select();

                    return false;
                }

                return true;
            }

            /// <summary>
            /// Clears the spinner references before base cleanup. Validate and ShowCalendar read
            /// these fields, so neither may run after this.
            /// </summary>
            protected override void Uninitialize()
            {
                udFrom = null;
                udTo = null;

                base.Uninitialize();
            }
        }

        /// <summary>
        /// Lists data output files for import and export. Like the handlers below, it uses the
        /// GDMXGD21 format and differs only in payload type, icons and source collection.
        /// </summary>
        private class DataOutputFileImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataOutputFile); } }
            public override int ListIcon { get { return 1164; } }
            public override int ItemIcon { get { return 1165; } }

            public override IEnumerable<ItemInfo> GetItems()
            {
                // The Select is deferred, so the manager's collection is read each time the
                // returned sequence is enumerated. Every item gets the handler's ItemIcon.
                return _Manager.DataOutputFiles.Select(delegate(DataOutputFileInfo type) { return new ItemInfo(type.Name, type.Uri, ItemIcon); });
            }

            public DataOutputFileImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }
        }

        private class DataSubscriptionImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataSubscription); } }
            public override int ListIcon { get { return 1162; } }
            public override int ItemIcon { get { return 1163; } }

            public override IEnumerable<ItemInfo> GetItems()
            {
                return _Manager.DataSubscriptions.Select(delegate(DataSubscription type) { return new ItemInfo(type.Name, type.Uri, ItemIcon); });
            }

            public DataSubscriptionImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }
        }

        private class DataPackageImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataPackage); } }
            public override int ListIcon { get { return 1151; } }
            public override int ItemIcon { get { return 1152; } }

            public override IEnumerable<ItemInfo> GetItems()
            {
                return _Manager.DataPackages.Select(delegate(DataPackage type) { return new ItemInfo(type.Name, type.Uri, ItemIcon); });
            }

            public DataPackageImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }
        }

        private class DataContentFileImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataContentFile); } }
            public override int ListIcon { get { return 1101; } }
            public override int ItemIcon { get { return 1124; } }

            public override IEnumerable<ItemInfo> GetItems()
            {
                // Content files come from the suppliers collection through GetContentFiles rather
                // than from a collection of their own.
                return _Manager.DataSuppliers.GetContentFiles().Select(delegate(DataContentFile type) { return new ItemInfo(type.Name, type.Uri, ItemIcon); });
            }

            public DataContentFileImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }
        }

        private class DataContentSetImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataContentSet); } }
            public override int ListIcon { get { return 1119; } }
            public override int ItemIcon { get { return 1120; } }

            public override IEnumerable<ItemInfo> GetItems()
            {
                // Content sets are likewise gathered through the suppliers collection, and are
                // read again on each enumeration.
                return _Manager.DataSuppliers.GetContentSets().Select(delegate(DataContentSet type) { return new ItemInfo(type.Name, type.Uri, ItemIcon); });
            }

            public DataContentSetImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }
        }

        private class DataContentImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataContent); } }
            public override int ListIcon { get { return 1122; } }
            public override int ItemIcon { get { return 1123; } }

            public override IEnumerable<ItemInfo> GetItems()
            {
                return _Manager.DataSuppliers.GetContents().Select(delegate(DataContent type) { return new ItemInfo(type.Name, type.Uri, ItemIcon); });
            }

            public DataContentImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }
        }

        private class DataSupplierImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataSupplier); } }
            public override int ListIcon { get { return 1145; } }
            public override int ItemIcon { get { return 1146; } }

            public override IEnumerable<ItemInfo> GetItems()
            {
                // Suppliers themselves are listed directly from the same DataSuppliers collection
                // that the content handlers query.
                return _Manager.DataSuppliers.Select(delegate(DataSupplier type) { return new ItemInfo(type.Name, type.Uri, ItemIcon); });
            }

            public DataSupplierImportExportHandler(TypesManager manager)
            {
                _Manager = manager;
            }
        }

        private partial class DataQualityImportExportHandler : ImportExportHandler
        {
            private readonly TypesManager _Manager;
            private DataQualityInfos _DataQualities;
            public override TransformFormat Format { get { return TransformFormat.GDMXGD21; } }
            public override Type Type { get { return typeof(DataQuality); } }
            /// <summary>
            /// Overrides Name together with the list, item and key names, none of which the other
            /// handlers in this file override.
            /// </summary>
            public override string Name { get { return "QualityCheck"; } }
            public override int ListIcon { get { return 2301; } }
            public override int ItemIcon { get { return 2300; } }
            public override String KeyName { get { return "uri"; } }
            public override String ItemName { get { return "automaticDataQuality"; } }
            public override String ListName { get { return "automaticDataQualities"; } }

            /// <summary>
            /// HasUris, ContainsUris and GetUris all filter with UriBase.IsQualityCheckUri, so only
            /// quality-check URIs count for this handler. Empty input gives false or an empty
            /// sequence.
            /// </summary>
            public override Boolean HasUris(IEnumerable<String> uris)
            {
                return uris.Any(UriBase.IsQualityCheckUri);
            }

            public override Boolean ContainsUris(String[] uris)
            {
                return uris.Any(UriBase.IsQualityCheckUri);
            }

            public override IEnumerable<String> GetUris(IEnumerable<String> uris)
            {
                // GetUris is deferred and keeps the input order.
                return uris.Where(UriBase.IsQualityCheckUri);
            }
        }
    }
}

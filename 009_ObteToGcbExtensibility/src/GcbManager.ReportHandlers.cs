/*
 * Registers image and icon resources, builds the manager, and provides three report handlers that
 * turn typed report data into HTML, PDF, XML and, for two of them, Excel output. Each handler's
 * Transform reads its data from the ReportTask and builds an XML tree with ConvertToXml. That tree
 * is either returned as text or passed with a template loaded from resources to ConvertToHtml or
 * ConvertToPdf. The calendar handlers get quoting, rollover and expiry dates through the manager's
 * GcbAPI. Only the IdeAppExt constructor sets up resources and transform handlers, and Dispose
 * tears the handlers down before clearing the app reference.
 */
#nullable enable

using ObteTo.Gcb.API;
using ObteTo.Gdm;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Dialogs;
using ObteTo.Gdm.Extensibility;
using ObteTo.Gdm.Resources;
using ObteTo.Gdm.Transforms;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml;

namespace ObteTo.Gcb.Extensibility
{
    public partial class GcbManager : Ixbetia.WinACL.Dialogs, IAppExt, IGcbAPI, IPopulateLists<QuickType>, IPopulateLists<MetaType>, IManagedActions
    {
        #region Protected Methods

        /// <summary>
        /// Adds small images and report icons under numeric string and integer keys, loading each
        /// from a named resource at 16-pixel size for the image list. The IdeAppExt constructor
        /// calls this.
        /// </summary>
        internal void InitializeResources()
        {
            // Initialize Small Images here.
            ResourceManager.SmallImages.Add("112001", ResModule.LoadResImage("Curves", ImageSize.Small16));
            ResourceManager.SmallImages.Add("112002", ResModule.LoadResImage("Curve", ImageSize.Small16));

            ResourceManager.SmallImages.Add("112007", ResModule.LoadResImage("Shapes", ImageSize.Small16));
            ResourceManager.SmallImages.Add("112008", ResModule.LoadResImage("Shape", ImageSize.Small16));

            ResourceManager.SmallImages.Add("112025", ResModule.LoadResImage("CurveHierarchy", ImageSize.Small16));

            // Add the Report Icons here.

            //Report Icons
            ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Curves"), 112002);
            ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Curve"), 112003);

            ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Shapes"), 112007);
            ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("Shape"), 112008);

            ResourceManager.ReportIcons.AddIcon(ResModule.LoadResIcon("CurveHierarchy"), 112025);
        }

        /// <summary>
        /// Transform handlers are uninitialized first, while _IdeApp is still set, and only then is
        /// the reference dropped. SuppressFinalize stops the runtime from running a finalizer for
        /// this instance.
        /// </summary>
        public virtual void Dispose()
        {
            UninitializeTransformHandlers();

            _IdeApp = null;

            GC.SuppressFinalize(this);
        }

        #endregion

        /// <summary>
        /// Wraps the server URI in a new GcbActions and delegates to that constructor.
        /// </summary>
        public GcbManager(ServerUri uri) : this(new GcbActions(uri))
        { }
#region private Members

        /// <summary>
        /// Cache of ProductFolders keyed by string, created with room for 300 entries; the number
        /// is an initial capacity, not a limit.
        /// </summary>
        private readonly Dictionary<string, ProductFolders> _ProductFolders = new Dictionary<string, ProductFolders>(300);

        /// <summary>
        /// Each of the five listed QuickType keys starts with its own empty set, so lookups for
        /// those keys find a set without a presence check. Other QuickType values have no entry.
        /// </summary>
        private readonly Dictionary<QuickType, HashSet<string>> _ProductLists = new Dictionary<QuickType, HashSet<string>>
        {
            {QuickType.Categories,new HashSet<string>()},
            {QuickType.Suppliers,new HashSet<string>()},
            {QuickType.Commodities,new HashSet<string>()},
            {QuickType.Products,new HashSet<string>()},
            {QuickType.MarketBasis,new HashSet<string>()}
        };
#endregion
        /// <summary>
        /// Builds its own IdeAppImpl, which loads metadata through the service, and initializes it
        /// with the actions before EditorsManager receives it. Unlike the IdeAppExt constructor,
        /// this path does not call InitializeResources or InitializeTransformHandlers.
        /// </summary>
        public GcbManager(GcbActions actions)
        {
            _IdeApp = new IdeAppImpl(IdeAppOption.LoadMetaWithSvc);

            ((IdeAppImpl)_IdeApp).Initialize(actions);

            _Editors = new EditorsManager(_IdeApp);
        }

        /// <summary>
        /// Uses the supplied app. The editors are created first, then resources are registered,
        /// then transform handlers are set up, which Dispose later undoes.
        /// </summary>
        public GcbManager(IdeAppExt ideApp)
        {
            _IdeApp = ideApp;

            _Editors = new EditorsManager(_IdeApp);

            InitializeResources();

            InitializeTransformHandlers();
        }

        /// <summary>
        /// Handles holiday calendar reports; Type tells the report framework that this handler
        /// consumes HolidayCalendarReportHandler.ReportData.
        /// </summary>
        private class HolidayCalendarReportHandler : ReportHandler
        {
            public override Type Type
            {
                get { return typeof(ReportData); }
            }

            /// <summary>
            /// Chooses output by format. Html, Pdf and Xml must match exactly, while Excel is
            /// tested as a flag, so any format value with an Excel bit set takes that branch. Each
            /// branch builds the XML again. The result is task.HasResult, or false when the data is
            /// missing or no branch matches.
            /// </summary>
            public override bool Transform(ReportTask task)
            {
                var data = task.GetData<ReportData>();
                if (data == null)
                    return false;

                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml(data.Type, data.Range).OuterXml, ResModule.LoadResData("HOLIDAYCALENDAR_HTML", Encoding.UTF8));

                    return task.HasResult;
                }
                else if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml(data.Type, data.Range).OuterXml, ResModule.LoadResData("HOLIDAYCALENDAR_PDF", Encoding.UTF8));

                    return task.HasResult;
                }
                else if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml(data.Type, data.Range).OuterXml;

                    return task.HasResult;
                }
                else if ((task.Format & ReportFormat.Excel) > 0)
                {
                    task.Result = ConvertToExcel(data.Type, data.Range);

                    return task.HasResult;
                }

                return false;
            }

            /// <summary>
            /// Defaults to the current year only. A closed range contributes just its years, so a
            /// range from 15 Mar 2023 to 10 Feb 2025 reports 1 Jan 2023 through 31 Dec 2025. If
            /// ExportToXml yields null, the root is returned without a Holidays node.
            /// </summary>
            protected XmlNode ConvertToXml(CalendarType type, RangeUri range)
            {
                XmlNode node = CreateRootNode();

                int fromYear = DateTime.Today.Year;
                int toYear = DateTime.Today.Year;

                if ((range is not null) && !range.IsOpenEnded)
                {
                    fromYear = range.FromDate.Year;
                    toYear = range.ToDate.Year;
                }

                XmlNode typeNode = ExportToXml(node.AddNode("CalendarType"), type);
                if (typeNode is null)
                    return node;

                XmlNode holidaysNode = typeNode.AddNode("Holidays");
                // From and To use a fixed display pattern. FromDate and ToDate use the culture's
                // long date pattern "D", and ConvertToExcel reads those two back as dates.
                holidaysNode.AddAttribute("From", new DateTime(fromYear, 01, 01).ToString("MMMM dd, yyyy"));
                holidaysNode.AddAttribute("To", new DateTime(toYear, 12, 31).ToString("MMMM dd, yyyy"));
                holidaysNode.AddAttribute("FromDate", new DateTime(fromYear, 01, 01).ToString("D"));
                holidaysNode.AddAttribute("ToDate", new DateTime(toYear, 12, 31).ToString("D"));

                // The rules are sorted once and reused for every year. The year is the outer loop,
                // so holidays come out grouped by year and in rule order within each year.
                var rules = new HolidayRules(type.Algorithm);
                rules.Sort();

                for (int year = fromYear; year <= toYear; year++)
                    foreach (var rule in rules)
                    {
                        var ruleDate = rule.GetRuleDate(year);
                        // A rule whose date is missing for a year adds no Holiday node, so a rule
                        // can appear in some years and not in others.
                        if (!ruleDate.IsMissing())
                        {
                            XmlNode n = holidaysNode.AddNode("Holiday");
                            n.AddAttribute("RuleDate", ruleDate.ToString("D"));
                            n.AddAttribute("HolidayName", rule.GetHolidayName(year));
                            n.AddAttribute("RuleString", rule.RuleString);
                            n.AddAttribute("Kind", rule.Kind.ToString());
                            n.AddAttribute("Code", rule.Code);
                        }
                    }

                return node;
            }

            /// <summary>
            /// Builds from the same XML as the other formats, so the sheet lists exactly the
            /// holidays the XML holds; with no Holidays node the workbook has only an empty Sheet1.
            /// </summary>
            protected ExcelFileInfo ConvertToExcel(CalendarType type, RangeUri range)
            {
                var node = ConvertToXml(type, range);

                var excelFile = new ExcelFileInfo();
                var sheet = excelFile.Add("Sheet1");

                string code = node.GetInnerText("//CalendarType/@Code", "");
                var holidays = node.SelectSingleNode("//Holidays");
                if (holidays is null)
                    return excelFile;

                var from = holidays.GetValueAsDateTime("@FromDate", default);
                var to = holidays.GetValueAsDateTime("@ToDate", default);

                var header = new[] {
                    $"range://{code}/default/{from.ToString("dd-MM-yyyy")}/{to.ToString("dd-MM-yyyy")}",
                    "Name",
                    "Type"
                };
                sheet.SetHeaderValues(header);

                var column = sheet.GetColumn(0);
                column.NumberFormat = "*dd-MM-yyyy";

                // Row 0 holds the header, so data starts at row 1. Each Holiday node gives one row
                // of date, name and kind; RuleString and Code are not copied to the sheet.
                int i = 1;
                foreach (XmlNode child in holidays.SelectNodes("Holiday"))
                {
                    sheet.SetValue(i, 0, child.GetAttributeValueAsDateTime("RuleDate", default).ToString("dd-MM-yyyy"));
                    sheet.SetValue(i, 1, child.GetAttributeValue("HolidayName"));
                    sheet.SetValue(i, 2, child.GetAttributeValue("Kind"));
                    ++i;
                }

                // Fits the three columns that the header occupies.
                sheet.AutoFitColumns(header.Length);

                return excelFile;
            }

            protected internal HolidayCalendarReportHandler()
            {
            }

            /// <summary>
            /// Immutable input for the holiday report: the calendar type to export and an optional
            /// year range.
            /// </summary>
            public class ReportData
            {
                public CalendarType Type { get; }

                public RangeUri Range { get; }

                public ReportData(CalendarType type, RangeUri range)
                {
                    Type = type;
                    Range = range;
                }
            }
        }

        /// <summary>
        /// Calendar report with year pickers inherited from CalendarReportHandlerUI. Formats
        /// advertises only Html and Pdf, and Transform also answers Xml.
        /// </summary>
        private class CalendarReportHandler : CalendarReportHandlerUI
        {
            private readonly GcbManager _Manager;

            private ReportData _Data;

            public override Type Type
            {
                get { return typeof(ReportData); }
            }

            public override ReportFormat Formats
            {
                get { return ReportFormat.Html | ReportFormat.Pdf; }
            }

            public override bool Transform(ReportTask task)
            {
                var data = task.GetData<ReportData>();
                if (data == null)
                {
                    return false;
                }

                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml(data.Quoting, data.Rollover).OuterXml, ResModule.LoadResData("CALENDARS_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                else if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml(data.Quoting, data.Rollover).OuterXml, ResModule.LoadResData("CALENDARS_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                else if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml(data.Quoting, data.Rollover).OuterXml;
                    return task.HasResult;
                }

                return false;
            }

            /// <summary>
            /// Returns the root with an empty Calendars node when quoting is null, default or open
            /// ended. Otherwise it gathers quoting, holiday and rollover dates plus tenor labels,
            /// then lays out month grids for every whole year from the quoting start year to its
            /// end year.
            /// </summary>
            protected XmlNode ConvertToXml(RangeUri quoting, RangeUri rollover)
            {
                var node = CreateRootNode();

                List<DateTime> quotes = new List<DateTime>();
                List<DateTime> holiday = new List<DateTime>();
                List<DateTime> rolls = new List<DateTime>();
                Dictionary<DateTime, string> tenors = new Dictionary<DateTime, string>();

                var calendars = node.AddNode("Calendars");
                if ((quoting == null) || quoting.IsDefault || quoting.IsOpenEnded)
                {
                    return node;
                }

                quoting = quoting.Clone();
                // These boundaries span whole calendar years. They bound both the rollover range
                // and the year loop below.
                DateTime fromYear = new DateTime(quoting.FromDate.Year, 1, 1);
                DateTime toYear = new DateTime(quoting.ToDate.Year, 12, 31);

                calendars.AddAttribute("QuotingCalendar", quoting.FrequencyMethod.ToString());
                calendars.AddAttribute("TimeZone", quoting.TimeZone);

                // For intraday quoting, a clone with indexes has its frequency set to Default
                // before the indexes are read. Without indexes, rollover indexes have their time
                // reset and duplicates removed, so several intraday points on one day count once.
                // The Intraday attribute holds the start and end times, for example 09:00-17:30.
                if (quoting.IsIntraday)
                {
                    var series = quoting.Clone();
                    if (series.HasIndexes)
                        series.FrequencyMethod = FrequencyMethod.Default;
                    quotes.AddRange(series.HasIndexes ? series.GetSeriesIndexes() : _Manager.GcbAPI.GetRolloverIndexes(series).AsArray().ResetTime().Distinct());
                    calendars.AddAttribute("Intraday", string.Format("{0:HH:mm}-{1:HH:mm}", quoting.FromDate, quoting.ToDate));
                }
                else
                {
                    quotes.AddRange(quoting.HasIndexes ? quoting.GetSeriesIndexes() : _Manager.GcbAPI.GetRolloverIndexes(quoting).AsArray());
                    calendars.AddAttribute("Intraday", null);
                }

                if (quoting.HasHolidayCalendar)
                {
                    holiday.AddRange(quoting.GetHolidays());
                    calendars.AddAttribute("HolidayCalendar", quoting.HolidayCalendar.Name);
                }
                else
                {
                    calendars.AddAttribute("HolidayCalendar", null);
                }

                // The rollover clone is widened to the whole years found above. Expiries are
                // fetched for the quoting range resized by (-1, 1) with the rollover frequency.
                // Each row's Value becomes a date, and the first Index seen for a date becomes its
                // tenor label. Every date is added to rolls.
                if (rollover != null)
                {
                    rollover = rollover.Clone();
                    rollover.FromDate = fromYear;
                    rollover.ToDate = toYear;

                    var range = quoting.Resize(-1, 1);
                    range.Frequency = rollover.Frequency;

                    foreach (DataRow dr in _Manager.GcbAPI.GetRolloverExpires(range).Rows)
                    {
                        DateTime val = ObteTo.Gdm.Core.CoreGlobals.ParseDateTime(dr["Value"]);
                        if (!tenors.ContainsKey(val))
                        {
                            tenors.Add(val, dr["Index"].ToString());
                        }

                        rolls.Add(val);
                    }

                    // When no expiry rows came back, rollover indexes over the widened range are
                    // used instead, and those dates carry no tenor labels.
                    if (rolls.Count == 0)
                    {
                        rolls.AddRange(_Manager.GcbAPI.GetRolloverIndexes(rollover).AsArray());
                    }

                    // Names the calendar when the frequency maps to a valid one, and otherwise
                    // writes the raw frequency.
                    var cal = CalendarInfo.GetCalendar(rollover.Frequency);
                    calendars.AddAttribute("RolloverCalendar", (cal.IsValid ? cal.Name : rollover.Frequency));
                }
                else
                {
                    calendars.AddAttribute("RolloverCalendar", null);
                }

                // With no quoting dates, Calendars keeps its attributes but gets no Calendar
                // children.
                if (quotes.Count == 0)
                    return node;

                for (int year = fromYear.Year; year <= toYear.Year; year++)
                {
                    XmlNode yearNode = calendars.AddNode("Calendar");
                    yearNode.AddAttribute("Year", year.ToString());
                    // DST start and end are written only for intraday quoting that observes
                    // daylight time; other years get null attributes.
                    if (quoting.IsIntraday && quoting.IsDaylight)
                    {
                        DaylightTime dstDates = quoting.GetDaylightTime(year);
                        yearNode.AddAttribute("DstStart", dstDates.Start.ToString("dd MMM, HH:mm"));
                        yearNode.AddAttribute("DstEnd", dstDates.End.ToString("dd MMM, HH:mm"));
                    }
                    else
                    {
                        yearNode.AddAttribute("DstStart", null);
                        yearNode.AddAttribute("DstEnd", null);
                    }

                    for (int month = 1; month <= 12; month++)
                    {
                        DateTime calViewMonth = new DateTime(year, month, 1);
                        // Months holding no quoting date produce no Month node.
                        if (!IsCalViewMonth(quotes, calViewMonth)) continue;

                        var dates = new List<DateTime>(35);

                        var monthNode = yearNode.AddNode("Month");
                        monthNode.AddAttribute("Name", Gdm.Core.DateAndTime.MonthName(month));
                        monthNode.AddAttribute("Tenor", string.Empty);

                        // The grid starts on Sunday. DayOfWeek counts Sunday as 0, so a month
                        // starting on Wednesday gets three blank cells first. The days follow, and
                        // blanks pad the list to 42 cells, six weeks of seven. A 31-day month
                        // starting Saturday fills 6 + 31 = 37 cells, which fits.
                        int dayOfWeek = (int)calViewMonth.DayOfWeek;
                        if (dayOfWeek > 0)
                        {
                            for (; dayOfWeek > 0; dayOfWeek--)
                            {
                                dates.Add(DateTime.MinValue);
                            }
                        }

                        for (int day = 1; day <= DateTime.DaysInMonth(year, month); day++)
                        {
                            dates.Add(new DateTime(calViewMonth.Year, calViewMonth.Month, day));
                        }

                        while (dates.Count < 42)
                        {
                            dates.Add(DateTime.MinValue);
                        }

                        // index runs 1 to 7: a new Week node starts at 1 and the counter resets
                        // after the seventh day, so each Week holds exactly seven Day nodes.
                        // weekNode is set on the first pass, before it is used.
                        int index = 1;
                        XmlNode weekNode = null;
                        foreach (var use in dates)
                        {
                            if (index == 1)
                            {
                                weekNode = monthNode.AddNode("Week");
                            }

                            var current = weekNode.AddNode("Day");

                            // DateTime.MinValue marks a blank cell, and blank cells get null
                            // attributes. Quoting, rollover and holiday flags compare only year,
                            // month and day. The tenor lookup uses the exact DateTime key, so it
                            // matches only when the stored expiry has the same time of day as the
                            // midnight grid date.
                            if (!use.Equals(DateTime.MinValue))
                            {
                                current.AddAttribute("Value", use.Day.ToString());
                                current.AddAttribute("Today", use.Equals(DateTime.Today) ? "1" : string.Empty);
                                current.AddAttribute("Quoting", IsCalViewDay(quotes, use) ? "1" : string.Empty);
                                current.AddAttribute("Rollover", IsCalViewDay(rolls, use) ? "1" : string.Empty);
                                current.AddAttribute("Tenor", tenors.ContainsKey(use) ? tenors[use] : string.Empty);
                                current.AddAttribute("Holiday", IsCalViewDay(holiday, use) ? "1" : string.Empty);
                            }
                            else
                            {
                                current.AddAttribute("Value", null);
                                current.AddAttribute("Today", null);
                                current.AddAttribute("Quoting", null);
                                current.AddAttribute("Rollover", null);
                                current.AddAttribute("Holiday", null);
                            }

                            ++index;

                            if (index == 8)
                            {
                                index = 1;
                            }
                        }
                    }
                }

                return node;
            }

            /// <summary>
            /// True when any index falls in the same year and month. MinValue always gives false.
            /// Each call scans the whole sequence.
            /// </summary>
            internal static bool IsCalViewMonth(IEnumerable<DateTime> indexes, DateTime value)
            {
                return !value.Equals(DateTime.MinValue) && indexes.Any(dv => dv.Year.Equals(value.Year) && dv.Month.Equals(value.Month));
            }

            /// <summary>
            /// Same check as IsCalViewMonth down to the day, ignoring time of day; used once per
            /// flag for each grid cell.
            /// </summary>
            internal static bool IsCalViewDay(IEnumerable<DateTime> indexes, DateTime value)
            {
                return !value.Equals(DateTime.MinValue) && indexes.Any(dv => dv.Year.Equals(value.Year) && dv.Month.Equals(value.Month) && dv.Day.Equals(value.Day));
            }

            /// <summary>
            /// Keeps the task data for later redraws and seeds the year pickers from the quoting
            /// range's years. When no data is present, the pickers keep their values.
            /// </summary>
            protected override void InitializeTask(ReportTask task)
            {
                _Data = task.GetData<ReportData>();

                if (_Data == null) return;

                udFrom.Value = _Data.Quoting.FromDate.Year;
                udTo.Value = _Data.Quoting.ToDate.Year;
            }

            /// <summary>
            /// Realigns the quoting range to the picked years with Align and stores it back through
            /// Quoting's internal setter, then ShowReport runs the report again with the new span.
            /// It does nothing before InitializeTask has found data.
            /// </summary>
            protected override void ShowCalendar()
            {
                if (_Data == null) return;

                _Data.Quoting = _Data.Quoting.Align(Convert.ToInt32(udFrom.Value), Convert.ToInt32(udTo.Value));

                ShowReport();
            }

            /// <summary>
            /// Drops the cached data before the base class cleans up.
            /// </summary>
            protected override void Uninitialize()
            {
                _Data = null;

                base.Uninitialize();
            }

            protected internal CalendarReportHandler(GcbManager manager)
            {
                _Manager = manager;
            }

            /// <summary>
            /// Quoting can be replaced by ShowCalendar; Rollover is fixed at construction.
            /// </summary>
            public class ReportData
            {
                /// <summary>
                /// <see cref="RangeUri"/> object stores the range from and to years.
                /// </summary>
                public RangeUri Quoting { get; internal set; }

                /// <summary>
                /// <see cref="RangeUri"/> object stores the product code and method/type of rollover
                /// if this is not null, rollover dates are marked on the calendar.
                /// </summary>
                public RangeUri Rollover { get; }

                public ReportData(RangeUri quoting, RangeUri rollover)
                {
                    Quoting = quoting;
                    Rollover = rollover;
                }
            }
        }
        private partial class RolloverExpiryReportHandler : CalendarReportHandlerUI
        {
            private readonly GcbManager _Manager;
            private ReportData _Data;

            public override Type Type
            {
                get { return typeof(ReportData); }
            }

            public override bool Transform(ReportTask task)
            {
                var data = task.GetData<ReportData>();
                if (data == null)
                    return false;

                if (task.Format == ReportFormat.Html)
                {
                    task.Result = ConvertToHtml(ConvertToXml(data.Type, data.Range).OuterXml, ResModule.LoadResData("ROLLOVEREXPIRIES_HTML", Encoding.UTF8));
                    return task.HasResult;
                }
                else if (task.Format == ReportFormat.Pdf)
                {
                    task.Result = ConvertToPdf(ConvertToXml(data.Type, data.Range).OuterXml, ResModule.LoadResData("ROLLOVEREXPIRIES_PDF", Encoding.UTF8));
                    return task.HasResult;
                }
                else if (task.Format == ReportFormat.Xml)
                {
                    task.Result = ConvertToXml(data.Type, data.Range).OuterXml;
                    return task.HasResult;
                }
                else if ((task.Format & ReportFormat.Excel) > 0)
                {
                    task.Result = ConvertToExcel(data.Type, data.Range);
                    return task.HasResult;
                }

                return false;
            }

            /// <summary>
            /// Returns a root with an empty Rollovers node when type or range is null, the base
            /// type is not a rollover, or the range is open ended. Otherwise it writes the type
            /// details and span, then one Rollover node per expiry row.
            /// </summary>
            protected XmlNode ConvertToXml(CalendarType type, RangeUri range)
            {
                XmlNode root = CreateRootNode();

                XmlNode node = root.AddNode("Rollovers");
                if (type is null || (range is null) || !type.BaseType.IsRollover() || range.IsOpenEnded)
                    return root;

                node.AddAttribute("Code", type.Code);
                node.AddAttribute("Name", type.Name);
                node.AddAttribute("Description", type.Description);
                node.AddAttribute("From", range.FromDate.ToString("MMMM dd, yyyy"));
                node.AddAttribute("To", range.ToDate.ToString("MMMM dd, yyyy"));
                node.AddAttribute("FromDate", range.FromDate.ToString("D"));
                node.AddAttribute("ToDate", range.ToDate.ToString("D"));
                // The range's frequency is set to the type code before the query, so
                // GetRolloverExpires returns expiries for this type. The assignment stays on the
                // range object passed in.
                range.Frequency = type.Code;
                foreach (DataRow row in _Manager.GcbAPI.GetRolloverExpires(range).Rows)
                {
                    XmlNode rNode = node.AddNode("Rollover");
                    // Column 0 holds the index and column 1 the date. A date at the minimum or
                    // maximum value is written as an empty string, and any other date uses a long
                    // weekday pattern.
                    var date = CoreGlobals.ParseDateTime(row[1]);
                    rNode.AddAttribute("Index", row[0].ToString());
                    rNode.AddAttribute("Value", (date.IsMinOrMax() ? string.Empty : date.ToString("dddd, MMMM dd, yyyy")));
                }

                return root;
            }
        }
    }
}

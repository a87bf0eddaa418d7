/*
 * A WinForms user control that shows quoting, holiday and rollover calendars as HTML in an
 * embedded WebBrowser. The Navigate overloads turn calendar models or ranges into two RangeUri
 * values kept in _Quoting and _Rollover, and then ShowCalendar renders them. To render, it builds
 * an XML tree of years, months, weeks and days, transforms it with the CALENDARVIEW XSLT resource,
 * and loads the result into the browser. Initialize must first receive a non-null CommonDialogs,
 * or every render clears the browser. _Loaded controls year stepping, CurrentYear and the
 * visibility of the navigation buttons, while the export and copy methods pass the same date
 * series to the manager.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.Xml;
using System.Xml.Xsl;
using Ixbetia.WinACL;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using Res = ObteTo.Gdm.Resources.GlobalResources;
using TimeZone = ObteTo.Gdm.Base.TimeZone;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Dialogs
{
    /// <summary>
    /// ComVisible is needed because InitializeControls sets this control as the browser's
    /// ObjectForScripting, which exposes its public members, such as PageDragDrop, to script in the
    /// loaded page.
    /// </summary>
    [ComVisible(true)]
    public class CalendarView : UserControl
    {
        /// <summary>
        /// Set by Initialize; the export and copy methods call it directly, so they require
        /// Initialize to have been given a non-null manager.
        /// </summary>
        private CommonDialogs _MngRef = null;
        /// <summary>
        /// Quoting range being shown; once loaded, the year of its OriginalFromDate is what
        /// CurrentYear reports and what year navigation compares against.
        /// </summary>
        private RangeUri _Quoting;
        /// <summary>
        /// Rollover range, or null when no rollover calendar is shown; ShowCalendar merges it onto
        /// the quoting dates before every render.
        /// </summary>
        private RangeUri _Rollover;
        /// <summary>
        /// True only after Initialize receives a non-null manager; while false, ShowCalendar blanks
        /// the browser instead of generating HTML.
        /// </summary>
        private bool _Initialized = false;
        private bool _AllowNavigation = false;
        /// <summary>
        /// Reset to false at the start of each render and set to true only when non-blank HTML was
        /// produced.
        /// </summary>
        private bool _Loaded = false;
        /// <summary>
        /// Handler lists are created on first subscription, so they stay null while nobody listens.
        /// </summary>
        private List<EventHandler> e_OnNavigate;
        private List<ExecutionEventHandler> e_OnAction;

        public bool Navigate(ICalendarInfo quoting, ICalendarInfo rollover)
        {
            return Navigate(quoting, rollover, null);
        }

        /// <summary>
        /// Builds the quoting and rollover ranges from two calendar models and returns false when
        /// neither model is valid. The quoting range starts at daily frequency over this year, in
        /// the given time zone or the server time zone when none is passed.
        /// </summary>
        public bool Navigate(ICalendarInfo quoting, ICalendarInfo rollover, string timeZone)
        {
            // ensure that we have valid models
            if (!(quoting is CalendarInfo))
                quoting = new CalendarInfo(quoting ?? default(CalendarInfo));

            // A model that is not the concrete CalendarInfo, including null, is wrapped in a new
            // CalendarInfo, so IsValid, BaseType, Algorithm and Code can be read the same way for
            // every input.
            if (!(rollover is CalendarInfo))
                rollover = new CalendarInfo(rollover ?? default(CalendarInfo));

            // check if we have a valid calendar to process
            if (!quoting.IsValid && !rollover.IsValid)
                return false;

            // setup the initial values
            RangeUri q = new RangeUri(FrequencyMethod.Daily, ScaleMethod.None,
                RangeMethod.ThisYear, string.IsNullOrEmpty(timeZone) ? TimeZone.ServerTimeZone : timeZone);
            // Stays null unless the rollover model is valid, which makes the final call render the
            // quoting calendar alone.
            RangeUri r = null;

            // get the frequency if available, otherwise it will be set to date
            if (quoting.IsValid)
                q.Frequency = quoting.BaseType == CalendarBaseType.Holiday ? quoting.Algorithm : q.Frequency;

            // The rollover range starts as a copy of the quoting range, so it shares its time zone
            // and dates, and then takes the rollover model's Code as its frequency.
            if (rollover.IsValid)
            {
                r = q.Clone();
                r.Frequency = rollover.Code;

                // align quoiting using extended calendar support
                if (!quoting.IsValid)
                {
                    // With only a rollover model, a temporary range built from its Algorithm over
                    // the same dates supplies the quoting setup. A holiday calendar code is
                    // preferred, then an offset frequency method; if it has neither, q stays
                    // daily.
                    var y = new RangeUri
                        (rollover.Algorithm, "default", q.FromDate, q.ToDate);
                    if (y.HasHolidayCalendar)
                    {
                        q.Frequency = y.HolidayCalendar.Code;
                        q.RangeMethod = RangeMethod.ThisYear;
                    }
                    else if (y.OffsetMethod != FrequencyMethod.Default)
                    {
                        q.FrequencyMethod = y.OffsetMethod;
                        q.RangeMethod = RangeMethod.ThisYear;
                    }
                }
            }

            // align a new year from existing loaded view
            if (_Loaded)
                q = q.Align(_Quoting.FromDate.Year);

            // When a view was already loaded, q was aligned above to the year of the loaded
            // quoting FromDate. The call then goes to Navigate(RangeUri, RangeUri), which clones
            // both ranges into the fields and renders them.
            return Navigate(q, r);
        }

        /// <summary>
        /// The cast selects the string time-zone overload instead of the two-model overload.
        /// </summary>
        public bool Navigate(ICalendarInfo info)
        {
            return Navigate(info, (string)null);
        }

        /// <summary>
        /// Builds the ranges from a single model whose BaseType picks the setup; returns false for
        /// an invalid model.
        /// </summary>
        public bool Navigate(ICalendarInfo info, string timeZone)
        {
            // ensure that we have valid models
            if (!(info is CalendarInfo))
                info = new CalendarInfo(info ?? default(CalendarInfo));

            // check if we have a valid calendar to process
            if (!info.IsValid)
                return false;

            // setup the initial values
            RangeUri q = new RangeUri(FrequencyMethod.Daily, ScaleMethod.None,
                RangeMethod.ThisYear, string.IsNullOrEmpty(timeZone) ? TimeZone.ServerTimeZone : timeZone);
            RangeUri r = null;

            // Holiday models set only the quoting frequency from Algorithm. Rollover models
            // produce both ranges, as in the two-model overload. Any other BaseType leaves a daily
            // quoting range with no rollover.
            switch (info.BaseType)
            {
                case CalendarBaseType.Holiday:
                    // direct holiday calendar
                    q.Frequency = info.Algorithm;
                    break;
                case CalendarBaseType.Rollover:
                    // use model as the default frequency
                    r = q.Clone();
                    r.Frequency = info.Code;

                    // align quoiting using extended calendar support
                    var x = new RangeUri(info.Algorithm, "default", q.FromDate, q.ToDate);
                    if (x.HasHolidayCalendar)
                    {
                        q.Frequency = x.HolidayCalendar.Code;
                        q.RangeMethod = RangeMethod.ThisYear;
                    }
                    else if (x.OffsetMethod != FrequencyMethod.Default)
                    {
                        q.FrequencyMethod = x.OffsetMethod;
                        q.RangeMethod = RangeMethod.ThisYear;
                    }
                    break;
            }

            // align a new year from existing loaded view
            if (_Loaded)
                q = q.Align(_Quoting.FromDate.Year);

            return Navigate(q, r);
        }

        /// <summary>
        /// Renders the default view: a daily quoting range for this year with no rollover.
        /// </summary>
        public bool Navigate()
        {
            // A bare null would be ambiguous between the overloads that take two reference-typed
            // arguments; the cast picks the RangeUri one.
            return Navigate((RangeUri)null, null);
        }

        public bool Navigate(RangeUri quoting)
        {
            return Navigate(quoting, null);
        }

        /// <summary>
        /// The inputs are cloned, so the later Align and Merge calls on the fields never change the
        /// caller's objects. A null quoting range falls back to daily for this year, built without
        /// a time zone argument. The result tells whether HTML was loaded.
        /// </summary>
        public bool Navigate(RangeUri quoting, RangeUri rollover)
        {
            // set range objects to module variable
            _Quoting = (quoting != null) ? quoting.Clone() : new RangeUri(FrequencyMethod.Daily, ScaleMethod.None, RangeMethod.ThisYear);
            _Rollover = (rollover != null) ? rollover.Clone() : null;

            // initialize the view
            return ShowCalendar();
        }

        /// <summary>
        /// Moves the loaded view to another year. It returns false without rendering when nothing
        /// is loaded, when the year is outside 1..9999 (the DateTime year range), or when it equals
        /// the year already shown.
        /// </summary>
        public bool Navigate(int year)
        {
            // range guard
            if (!_Loaded || (year < 1) || (year >= 10000) || _Quoting.OriginalFromDate.Year == year)
                return false;

            // update dates on existing objects
            _Quoting = _Quoting.Align(year);
            // The rollover range, if any, is aligned to the same year so both calendars stay on
            // one period.
            _Rollover = (_Rollover != null) ? _Rollover.Align(year) : null;

            // initialize the view
            return ShowCalendar();
        }

        /// <summary>
        /// Steps one year from CurrentYear, so a view on year Y asks for Y+1 or Y-1. The guard in
        /// Navigate(int) rejects steps past 9999 or below 1, and nothing happens before a view is
        /// loaded.
        /// </summary>
        public bool Navigate(bool forward)
        {
            return _Loaded ? Navigate(forward ? CurrentYear + 1 : CurrentYear - 1) : false;
        }

        /// <summary>
        /// Hook for subclasses; the base implementation does nothing.
        /// </summary>
        public virtual void ShowReport()
        {
            // must override this to implement
        }

        public virtual void ShowExpiresReport()
        {
            // must override this to implement
        }

        /// <summary>
        /// Opens the browser's own print dialog for the HTML currently shown.
        /// </summary>
        public void Print()
        {
            wbCal.ShowPrintDialog();
        }

        public void PrintPreview()
        {
            wbCal.ShowPrintPreviewDialog();
        }

        /// <summary>
        /// Render cycle. DoEvents first processes pending messages. _Loaded is cleared while
        /// rebuilding, so ToggleNavigation hides the buttons if no content results.
        /// </summary>
        private bool ShowCalendar()
        {
            // clear windows messages queue
            Application.DoEvents();
            _Loaded = false;

            using (new WaitCursor())
            {
                // Layout stays suspended while the browser content is replaced and resumes only
                // after the buttons are toggled.
                SuspendLayout();

                // Without a manager from Initialize, nothing is generated and the browser is
                // cleared.
                if (_Initialized)
                {
                    if (_Quoting != null)
                    {
                        // align one year for open ended dates
                        if (_Quoting.IsOpenEnded)
                            _Quoting = _Quoting.Align(DateTime.Today.Year);

                        // The rollover range is merged onto the quoting From and To dates, so both
                        // describe the same period before the HTML is built.
                        _Rollover = (_Rollover != null) ? _Rollover.Merge(_Quoting.FromDate, _Quoting.ToDate) : null;
                    }

                    // Clones are passed so GetHtmlContent's own changes stay local. Empty or
                    // whitespace output counts as a failed render and clears the browser.
                    string content = GetHtmlContent((_Quoting != null) ? _Quoting.Clone() : null, (_Rollover != null) ? _Rollover.Clone() : null);
                    if (!string.IsNullOrWhiteSpace(content))
                    {
                        wbCal.DocumentText = content;
                        _Loaded = true;
                    }
                    else
                    {
                        wbCal.DocumentText = null;
                    }
                }
                else
                {
                    wbCal.DocumentText = null;
                }

                // wait for busy state to clear
                while (wbCal.IsBusy && wbCal.ReadyState == WebBrowserReadyState.Loading)
                    Application.DoEvents();

                // apply the navigation visiblity
                ToggleNavigation();
                // Layout resumes only after the wait loop has pumped messages until the browser
                // left its busy loading state, and after the buttons were set for the new _Loaded
                // value.
                ResumeLayout();
            }

            return _Loaded;
        }

        /// <summary>
        /// Browsable(false) keeps these runtime-only values out of the designer property grid.
        /// Holiday indexes exist only when the quoting range carries a holiday calendar.
        /// </summary>
        [Browsable(false)]
        public virtual bool HasHolidayIndexes
        {
            get
            {
                return (_Quoting != null) && _Quoting.HasHolidayCalendar;
            }
        }

        /// <summary>
        /// Expiries count as available only when a rollover range exists and the manager has been
        /// set.
        /// </summary>
        [Browsable(false)]
        public virtual bool HasRolloverExpires
        {
            get
            {
                return HasRolloverIndexes && _Initialized;
            }
        }

        [Browsable(false)]
        public virtual bool HasRolloverIndexes
        {
            get
            {
                return (_Rollover != null);
            }
        }

        /// <summary>
        /// Hands the quoting dates to the manager's export dialog, passing along whether Ctrl is
        /// held. An empty series returns false with no message, unlike the other export methods.
        /// </summary>
        public virtual bool ExportQuotingIndexes()
        {
            // check valid conditions
            DateTime[] values = GetQuotingIndexes().AsArray();
            return (values.Length > 0) && (_MngRef.ShowExportToFile(values, GdmGlobals.IsCtrlPressed) == DialogResult.OK);
        }

        /// <summary>
        /// Exports holiday dates; when there are none, an information dialog with a resource string
        /// is shown instead and false is returned.
        /// </summary>
        public virtual bool ExportHolidayIndexes()
        {
            // check valid conditions
            DateTime[] values = GetHolidayIndexes().AsArray();
            if (values.Length > 0)
            {
                return (_MngRef.ShowExportToFile(values, GdmGlobals.IsCtrlPressed) == DialogResult.OK);
            }

            TaskDialog.Show(ResModule.LoadResString(226), TaskDialogIcon.Information, TaskDialogButton.OK);
            return false;
        }

        public virtual bool ExportRolloverIndexes()
        {
            // check valid conditions
            DateTime[] values = GetRolloverIndexes().AsArray();
            if (values.Length > 0)
            {
                return (_MngRef.ShowExportToFile(values, GdmGlobals.IsCtrlPressed) == DialogResult.OK);
            }

            TaskDialog.Show(ResModule.LoadResString(225), TaskDialogIcon.Information, TaskDialogButton.OK);
            return false;
        }

        /// <summary>
        /// Expiries are exported as a table; HasData decides whether there is anything to export.
        /// </summary>
        public virtual bool ExportRolloverExpires()
        {
            // check valid conditions
            DataTable table = GetRolloverExpires();
            if (table.HasData())
            {
                return (_MngRef.ShowExportToFile(table, false, GdmGlobals.IsCtrlPressed) == DialogResult.OK);
            }

            TaskDialog.Show(ResModule.LoadResString(230), TaskDialogIcon.Information, TaskDialogButton.OK);
            return false;
        }

        /// <summary>
        /// Copies the quoting dates to the clipboard through the manager; an empty series returns
        /// false without a message.
        /// </summary>
        public virtual bool CopyQuotingIndexes()
        {
            DateTime[] values = GetQuotingIndexes().AsArray();
            if (values.Length == 0)
                return false;

            _MngRef.CopyToClipboard(values);
            return true;
        }

        public virtual bool CopyHolidayIndexes()
        {
            // check valid conditions
            DateTime[] values = GetHolidayIndexes().AsArray();
            if (values.Length > 0)
            {
                _MngRef.CopyToClipboard(values);
                return true;
            }

            TaskDialog.Show(ResModule.LoadResString(228), TaskDialogIcon.Information, TaskDialogButton.OK);
            return false;
        }

        /// <summary>
        /// The copy methods follow the export pattern but use the clipboard; expiry tables are
        /// copied tab-delimited.
        /// </summary>
        public virtual bool CopyRolloverIndexes()
        {
            // check valid conditions
            DateTime[] values = GetRolloverIndexes().AsArray();
            if (values.Length > 0)
            {
                _MngRef.CopyToClipboard(values);
                return true;
            }

            TaskDialog.Show(ResModule.LoadResString(227), TaskDialogIcon.Information, TaskDialogButton.OK);
            return false;
        }

        public virtual bool CopyRolloverExpires()
        {
            // check valid conditions
            DataTable table = GetRolloverExpires();
            if (table.HasData())
            {
                _MngRef.CopyToClipboard(table, DelimiterKind.Tab);
                return true;
            }

            TaskDialog.Show(ResModule.LoadResString(229), TaskDialogIcon.Information, TaskDialogButton.OK);
            return false;
        }

        /// <summary>
        /// Returns an empty array when there is no quoting range. Intraday ranges are evaluated on
        /// a clone switched to daily frequency, so the series is generated daily without changing
        /// _Quoting.
        /// </summary>
        public virtual IEnumerable<DateTime> GetQuotingIndexes()
        {
            if (!HasQuoting)
                return new DateTime[] { };

            var range = _Quoting.Clone();
            if (range.IsIntraday) range.FrequencyMethod = FrequencyMethod.Daily;

            return range.GetSeriesIndexes();
        }

        /// <summary>
        /// Holidays use the same daily clone as GetQuotingIndexes, so intraday ranges yield holiday
        /// dates from a daily series.
        /// </summary>
        public virtual IEnumerable<DateTime> GetHolidayIndexes()
        {
            if (!HasQuoting)
                return new DateTime[] { };

            var range = _Quoting.Clone();
            if (range.IsIntraday) range.FrequencyMethod = FrequencyMethod.Daily;

            return range.GetHolidays();
        }

        /// <summary>
        /// Base implementation has no rollover dates, so unless a subclass overrides this or
        /// GetRolloverExpires, no rollover days are marked.
        /// </summary>
        public virtual IEnumerable<DateTime> GetRolloverIndexes()
        {
            // must override this to implement
            return new DateTime[] { };
        }

        /// <summary>
        /// The base returns a table with no columns, which the column check in GetHtmlContent
        /// skips.
        /// </summary>
        public virtual DataTable GetRolloverExpires()
        {
            // must override this to implement
            return new DataTable();
        }

        /// <summary>
        /// Year of the loaded quoting range's original start date, or today's year when nothing is
        /// loaded; the previous and next buttons step from this value.
        /// </summary>
        [Browsable(false)]
        public int CurrentYear
        {
            get
            {
                return _Loaded ? _Quoting.OriginalFromDate.Year : DateTime.Today.Year;
            }
        }

        /// <summary>
        /// Setting this applies button visibility at once, but the buttons stay hidden until a view
        /// has loaded.
        /// </summary>
        [DefaultValue(false)]
        public bool AllowNavigation
        {
            get
            {
                return _AllowNavigation;
            }
            set
            {
                _AllowNavigation = value;
                ToggleNavigation();
            }
        }

        /// <summary>
        /// The buttons show only when a view is loaded and navigation is allowed; otherwise both
        /// are hidden.
        /// </summary>
        private void ToggleNavigation()
        {
            if (_Loaded && _AllowNavigation)
            {
                btnNext.Visible = true;
                btnPrev.Visible = true;
            }
            else
            {
                btnNext.Visible = false;
                btnPrev.Visible = false;
            }
        }

        /// <summary>
        /// Must run before any Navigate call can produce content; a null manager leaves the control
        /// uninitialized, so later renders come out blank.
        /// </summary>
        public void Initialize(CommonDialogs manager)
        {
            _MngRef = manager;
            _Initialized = (_MngRef != null);
        }

        /// <summary>
        /// Protected accessors for subclasses. Rollover and Quoting return the live field objects,
        /// not clones, so changes made through them affect the next render.
        /// </summary>
        protected bool HasRollover
        {
            get
            {
                return _Rollover != null;
            }
        }

        protected RangeUri Rollover
        {
            get
            {
                return _Rollover;
            }
        }

        protected bool HasQuoting
        {
            get
            {
                return _Quoting != null;
            }
        }

        protected RangeUri Quoting
        {
            get
            {
                return _Quoting;
            }
        }

        protected bool Loaded
        {
            get
            {
                return _Loaded;
            }
        }

        protected bool Initialized
        {
            get
            {
                return _Initialized;
            }
        }

        /// <summary>
        /// Raised from the browser's DocumentCompleted event, after loaded HTML finishes. Handlers
        /// run in subscription order, and a handler added twice runs twice.
        /// </summary>
        public event EventHandler OnNavigate
        {
            add { (e_OnNavigate ?? (e_OnNavigate = new List<EventHandler>())).Add(value); }
            remove { if (e_OnNavigate != null) e_OnNavigate.Remove(value); }
        }
        /// <summary>
        /// Null entries in the handler list are skipped.
        /// </summary>
        protected internal void RaiseOnNavigate(object sender, EventArgs e)
        {
            e_OnNavigate?.ForEach(delegate (EventHandler h) { if (h != null) h(sender, e); });
        }

        /// <summary>
        /// Builds the calendar HTML. The XML tree is root, then Calendars (attributes), then one
        /// Calendar per year, then a Month for each month holding a quoting date, then 6 Week nodes
        /// of 7 Day nodes. It is transformed with the CALENDARVIEW resource. For a null, default or
        /// open-ended quoting range, an empty Calendars node is still transformed.
        /// </summary>
        protected string GetHtmlContent(RangeUri quoting, RangeUri rollover)
        {
            // get calendar dates (quoting and rollover)
            List<DateTime> qIndexes = new List<DateTime>();
            // Day sets for holiday and rollover marks; rExpires maps an expiry date to the label
            // from the first column of the expiry table.
            List<DateTime> hIndexes = new List<DateTime>();
            List<DateTime> rIndexes = new List<DateTime>();
            Dictionary<DateTime, string> rExpires = new Dictionary<DateTime, string>();

            // create the calendar export template
            XmlNode nodRoot = CreateExportRoot();

            // create the parent calendar element nodes
            XmlNode nodCalendars = nodRoot.AddNode("Calendars");

            // process the quoting calendar
            if (quoting != null && !quoting.IsDefault && !quoting.IsOpenEnded)
            {
                // ensure clean up, quoting compresses years
                quoting = quoting.Clone();

                // Bounds span whole years: a range from mid-March of year Y to June of Y+1 gives
                // Jan 1 Y to Dec 31 Y+1, so two Calendar nodes are written.
                DateTime minimDate = new DateTime(quoting.OriginalFromDate.Year, 1, 1);
                DateTime maximDate = new DateTime(quoting.OriginalToDate.Year, 12, 31);

                nodCalendars.AddAttribute("QuotingCalendar", quoting.FrequencyMethod.ToString());
                nodCalendars.AddAttribute("TimeZone", quoting.TimeZone);

                // The month grid has no time slots, so intraday ranges are reduced to days.
                // Explicit indexes are expanded on a daily clone; otherwise GetQuotingIndexes,
                // which reads the _Quoting field rather than this parameter, goes through
                // ResetTime and Distinct. A 09:30 to 16:00 range writes "09:30-16:00".
                if (quoting.IsIntraday)
                {
                    // display calendarday intraday range in calendar
                    RangeUri q = quoting.Clone();
                    if (q.HasIndexes) q.FrequencyMethod = FrequencyMethod.Daily;

                    // use expanded indexes or generated range
                    qIndexes.AddRange(q.HasIndexes ? q.GetSeriesIndexes() :
                        GetQuotingIndexes().AsArray().ResetTime().Distinct());
                    nodCalendars.AddAttribute("Intraday",
                        $"{quoting.FromDate:HH:mm}-{quoting.ToDate:HH:mm}");
                }
                else
                {
                    // show normal quoting for frequency > hourly
                    qIndexes.AddRange(quoting.HasIndexes ? quoting.GetSeriesIndexes() : GetQuotingIndexes().AsArray());
                    nodCalendars.AddAttribute("Intraday", null);
                }

                // add and show quoting holiday calendar
                if (quoting.HasHolidayCalendar)
                {
                    // Holiday dates come from GetHolidayIndexes, which reads _Quoting, while the
                    // calendar name comes from this parameter.
                    hIndexes.AddRange(GetHolidayIndexes());
                    nodCalendars.AddAttribute("HolidayCalendar", quoting.HolidayCalendar.Name);

                }
                else
                {
                    nodCalendars.AddAttribute("HolidayCalendar", null);
                }

                // process the rollover calendar
                if (rollover != null)
                {
                    // The rollover clone is widened to the whole-year bounds computed above.
                    rollover = rollover.Clone();

                    // apply unbounded range to rollover
                    rollover.FromDate = minimDate;
                    rollover.ToDate = maximDate;

                    // add if we have selected a rollover calendar
                    DataTable rExpTbl = GetRolloverExpires();
                    // The expiry table is used only with at least two columns and one row. Column
                    // 1 is parsed as a date and column 0 gives the Tenor label. For a repeated
                    // date the first label is kept, but every row still adds to rIndexes.
                    if (rExpTbl != null && rExpTbl.Columns.Count > 1 && rExpTbl.Rows.Count > 0)
                    {
                        foreach (DataRow row in rExpTbl.Rows)
                        {
                            object dtVal = row[1];
                            DateTime dt = CoreGlobals.ParseDateTime(dtVal, DateTime.MinValue);
                            if (!rExpires.ContainsKey(dt)) rExpires.Add(dt, row[0]?.ToString());
                            rIndexes.Add(dt);
                        }
                    }

                    // GetRolloverIndexes is used only when the expiry table yielded no dates.
                    if (rIndexes.Count == 0)
                        rIndexes.AddRange(GetRolloverIndexes());

                    // show the calendar
                    var calendar = CalendarInfo.GetCalendar(rollover.Frequency);
                    nodCalendars.AddAttribute("RolloverCalendar",
                        calendar.IsValid ? calendar.Name : rollover.Frequency);
                }
                else
                {
                    nodCalendars.AddAttribute("RolloverCalendar", null);
                }

                // When quoting yields no dates, no Calendar nodes are written at all.
                if (qIndexes.Count > 0)
                {
                    // min and max year dates
                    for (int ydx = minimDate.Year; ydx <= maximDate.Year; ydx++)
                    {
                        XmlNode nodCalendar = nodCalendars.AddNode("Calendar");
                        nodCalendar.AddAttribute("Year", ydx.ToString());

                        // update the dst markers for intraday quotings
                        if (quoting.IsIntraday && quoting.IsDaylight)
                        {
                            // DST start and end markers are written only for intraday ranges in a
                            // daylight time zone, formatted with the current culture.
                            var dst = quoting.GetDaylightTime(ydx);
                            nodCalendar.AddAttribute("DstStart", dst.Start.ToString("dd MMM, HH:mm"));
                            nodCalendar.AddAttribute("DstEnd", dst.End.ToString("dd MMM, HH:mm"));
                        }
                        else
                        {
                            nodCalendar.AddAttribute("DstStart", null);
                            nodCalendar.AddAttribute("DstEnd", null);
                        }

                        // loop all years in view, where all indexes are available
                        for (int mdx = 1; mdx <= 12; mdx++)
                        {
                            DateTime mdate = new DateTime(ydx, mdx, 1);
                            // Months with no quoting date are skipped entirely, so holiday or
                            // rollover days in them are not shown.
                            if (IsCalViewMonth(qIndexes, mdate))
                            {
                                List<DateTime> monthDates = new List<DateTime>(35);

                                // month element
                                XmlNode nodMonth = nodCalendar.AddNode("Month");
                                nodMonth.AddAttribute("Name", DateAndTime.MonthName(mdx));
                                nodMonth.AddAttribute("Tenor","");

                                // build the days in this month including blanks
                                int adj = (int)mdate.DayOfWeek;
                                if (adj > 0)
                                {
                                    while (adj-- > 0) monthDates.Add(DateTime.MinValue);
                                }
                                for (int ddx = 1; ddx <= DateTime.DaysInMonth(ydx, mdx); ddx++)
                                {
                                    monthDates.Add(new DateTime(mdate.Year, mdate.Month, ddx));
                                }

                                // make a full calendar month
                                while (monthDates.Count < 42) monthDates.Add(DateTime.MinValue);

                                // cnt runs 1..7 within a week; a new Week node starts each time it
                                // is 1, which gives exactly six weeks for the 42 cells.
                                int cnt = 1;
                                XmlNode nodWeek = null;
                                foreach (DateTime day in monthDates)
                                {
                                    // week element
                                    if (cnt == 1)
                                    {
                                        nodWeek = nodMonth.AddNode("Week");
                                    }

                                    XmlNode nodDay = nodWeek.AddNode("Day");
                                    // Real days get "1" or an empty string per flag. Today matches
                                    // because the grid dates have no time part. Blank padding
                                    // cells get null attributes.
                                    if (!day.Equals(DateTime.MinValue))
                                    {
                                        nodDay.AddAttribute("Value", day.Day.ToString());
                                        nodDay.AddAttribute("Today", day.Equals(DateTime.Today) ? "1" : string.Empty);
                                        nodDay.AddAttribute("Quoting", IsCalViewDay(qIndexes, day) ? "1" : string.Empty);
                                        nodDay.AddAttribute("Rollover", IsCalViewDay(rIndexes, day) ? "1" : string.Empty);
                                        nodDay.AddAttribute("Tenor", rExpires.ContainsKey(day) ? rExpires[day] : string.Empty);
                                        nodDay.AddAttribute("Holiday", IsCalViewDay(hIndexes, day) ? "1" : string.Empty);
                                    }
                                    else
                                    {
                                        nodDay.AddAttribute("Value", null);
                                        nodDay.AddAttribute("Today", null);
                                        nodDay.AddAttribute("Quoting", null);
                                        nodDay.AddAttribute("Rollover", null);
                                        nodDay.AddAttribute("Holiday", null);
                                    }

                                    // fixed weeks in month
                                    cnt++;
                                    if (cnt == 8) cnt = 1;
                                }
                            }
                        }
                    }
                }
            }

            // load export template
            XslCompiledTransform xslDoc = GetNewXslDoc(ParseXmlNode(ResModule.LoadResData("CALENDARVIEW")));
            XmlDocument nodDoc = GetNewXmlDoc(nodRoot);

            // process transform template             
            StringBuilder sb = new StringBuilder(4096);
            // The transform writes through an XmlWriter into the StringBuilder using the
            // stylesheet's own output settings.
            xslDoc.Transform(nodDoc, XmlWriter.Create(sb, xslDoc.OutputSettings));

            // get the parsed export html
            return sb.ToString();
        }

        /// <summary>
        /// Matches year and month only, so any quoting date in the month makes the month visible;
        /// each call scans the whole list.
        /// </summary>
        private static bool IsCalViewMonth(IEnumerable<DateTime> indexes, DateTime value)
        {
            return !value.Equals(DateTime.MinValue) && indexes.Any(dv =>
                dv.Year.Equals(value.Year) && dv.Month.Equals(value.Month));
        }

        /// <summary>
        /// Ignores the time part, so intraday timestamps still mark their day; it is called for
        /// every grid day and for each of three lists.
        /// </summary>
        private static bool IsCalViewDay(IEnumerable<DateTime> indexes, DateTime value)
        {
            return !value.Equals(DateTime.MinValue) && indexes.Any(dv =>
                dv.Year.Equals(value.Year) && dv.Month.Equals(value.Month) && dv.Day.Equals(value.Day));
        }

        /// <summary>
        /// Any failure to load the stylesheet returns null instead of throwing.
        /// </summary>
        private static XslCompiledTransform GetNewXslDoc(XmlNode node)
        {
            // convenience method to get a new export document object from the specified node
            try
            {
                XslCompiledTransform doc = new XslCompiledTransform();
                doc.Load(node);
                return doc;
            }
            catch { }

            return null;
        }

        /// <summary>
        /// Parses the string and returns the document's first top-level node detached from it, or
        /// null if parsing fails.
        /// </summary>
        private static XmlNode ParseXmlNode(string xml)
        {
            // convenience method to get an xml object from the specified string
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.LoadXml(xml);
                return doc.RemoveChild(doc.ChildNodes[0]);
            }
            catch { }

            return null;
        }

        /// <summary>
        /// The node belongs to another XmlDocument, so a deep copy is imported before it can be
        /// appended to the new document.
        /// </summary>
        private static XmlDocument GetNewXmlDoc(XmlNode node)
        {
            // convenience method to get a new xml document object from the specified node
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.AppendChild(doc.ImportNode(node, true));
                return doc;
            }
            catch { }

            return null;
        }

        /// <summary>
        /// The root element is created in a throwaway document; GetNewXmlDoc later imports it into
        /// the one that gets transformed.
        /// </summary>
        private static XmlNode CreateExportRoot()
        {
            // create a simple export template
            XmlNode xnode = new XmlDocument().CreateNode(XmlNodeType.Element, "Telvino", string.Empty);
            xnode.AddAttribute("Version", "5.0");
            return xnode;
        }

#region CalendarView Events

        /// <summary>
        /// Both buttons share this handler, and the sender picks the direction: previous goes back
        /// one year, next goes forward one.
        /// </summary>
        private void btnPrev_Click(object sender, EventArgs e)
        {
            // navigation buttons
            if (sender.Equals(btnPrev))
            {
                Navigate(false);
            }
            else if (sender.Equals(btnNext))
            {
                Navigate(true);
            }
        }

        /// <summary>
        /// Places the buttons 30 pixels either side of the centre: with width 226 and 20-pixel
        /// buttons, previous sits at 73 and next at 133.
        /// </summary>
        private void CalendarView_Resize(object sender, EventArgs e)
        {
            // center the navigation visiblity
            btnPrev.Left = (this.Width - btnPrev.Width)/2 - 30;
            btnNext.Left = (this.Width - btnNext.Width)/2 + 30;
        }

        /// <summary>
        /// This is the only place OnNavigate is raised.
        /// </summary>
        private void wbCal_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            RaiseOnNavigate(this, EventArgs.Empty);
        }

        /// <summary>
        /// Hooks reachable from page script through ObjectForScripting; the base returns an empty
        /// string.
        /// </summary>
        public virtual string PageDragDrop(object e)
        {
            return string.Empty;
        }

        public virtual string PageDragOver(object e)
        {
            return string.Empty;
        }

        /// <summary>
        /// Works like OnNavigate; RaiseOnAction is available to subclasses and page-facing code.
        /// </summary>
        public event ExecutionEventHandler OnAction
        {
            add { (e_OnAction ?? (e_OnAction = new List<ExecutionEventHandler>())).Add(value); }
            remove { if (e_OnAction != null) e_OnAction.Remove(value); }
        }

        protected internal void RaiseOnAction(object sender, ExecutionEventArgs e)
        {
            e_OnAction?.ForEach(delegate (ExecutionEventHandler h) { if (h != null) h(sender, e); });
        }

#endregion

        /// <summary>
        /// Button images come from global resources. Setting the hover colour equal to the back
        /// colour keeps hover from changing the look. ObjectForScripting exposes this control to
        /// the page.
        /// </summary>
        private void InitializeControls()
        {
            btnPrev.Image = Res.LoadGlbResImage(955, ImageSize.Standard);
            btnPrev.BackColor = System.Drawing.Color.FromArgb(206, 227, 253);
            btnPrev.HoverBackColor = this.btnPrev.BackColor;

            btnNext.Image = Res.LoadGlbResImage(959, ImageSize.Standard);
            btnNext.BackColor = System.Drawing.Color.FromArgb(206, 227, 253);
            btnNext.HoverBackColor = this.btnNext.BackColor;

            wbCal.ObjectForScripting = this;
        }

        /// <summary>
        /// The designer code must run first, because InitializeControls configures the buttons and
        /// browser it creates.
        /// </summary>
        public CalendarView()
        {
            InitializeComponent();
            InitializeControls();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

#region Component Designer

        // System Designer Component
        private System.ComponentModel.IContainer components;

        internal ToolButton btnNext;
        internal ToolButton btnPrev;
        internal System.Windows.Forms.WebBrowser wbCal;

        /// <summary>
        /// Designer layout: both buttons start hidden and share one click handler, the browser
        /// fills the control with its context menu and shortcuts off, and Resize keeps the buttons
        /// centred.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnNext = new ToolButton();
            this.btnPrev = new ToolButton();
            this.wbCal = new System.Windows.Forms.WebBrowser();
            this.SuspendLayout();
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(128, 4);
            this.btnNext.MaximumSize = new System.Drawing.Size(20, 20);
            this.btnNext.MinimumSize = new System.Drawing.Size(20, 20);
            this.btnNext.Name = "btnNext";
            this.btnNext.Size = new System.Drawing.Size(20, 20);
            this.btnNext.TabIndex = 27;
            this.btnNext.ToolTipText = null;
            this.btnNext.Visible = false;
            this.btnNext.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // btnPrev
            // 
            this.btnPrev.Location = new System.Drawing.Point(65, 4);
            this.btnPrev.MaximumSize = new System.Drawing.Size(20, 20);
            this.btnPrev.MinimumSize = new System.Drawing.Size(20, 20);
            this.btnPrev.Name = "btnPrev";
            this.btnPrev.Size = new System.Drawing.Size(20, 20);
            this.btnPrev.TabIndex = 26;
            this.btnPrev.ToolTipText = null;
            this.btnPrev.Visible = false;
            this.btnPrev.Click += new System.EventHandler(this.btnPrev_Click);
            // 
            // wbCal
            // 
            this.wbCal.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wbCal.IsWebBrowserContextMenuEnabled = false;
            this.wbCal.Location = new System.Drawing.Point(0, 0);
            this.wbCal.Margin = new System.Windows.Forms.Padding(0);
            this.wbCal.MinimumSize = new System.Drawing.Size(20, 20);
            this.wbCal.Name = "wbCal";
            this.wbCal.ScriptErrorsSuppressed = true;
            this.wbCal.ScrollBarsEnabled = false;
            this.wbCal.Size = new System.Drawing.Size(226, 227);
            this.wbCal.TabIndex = 25;
            this.wbCal.WebBrowserShortcutsEnabled = false;
            this.wbCal.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.wbCal_DocumentCompleted);
            // 
            // CalendarView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Controls.Add(this.btnNext);
            this.Controls.Add(this.btnPrev);
            this.Controls.Add(this.wbCal);
            this.DoubleBuffered = true;
            this.Name = "CalendarView";
            this.Size = new System.Drawing.Size(226, 227);
            this.Resize += new System.EventHandler(this.CalendarView_Resize);
            this.ResumeLayout(false);

        }

        #endregion
    }
}

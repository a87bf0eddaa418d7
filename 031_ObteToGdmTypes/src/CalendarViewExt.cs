using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ObteTo.Gdm.Types
{
    /// <summary>
    /// Represents the View for exploring calendar information.
    /// </summary>
    [ComVisible(true)]
    public class CalendarViewExt : Dialogs.CalendarView
    {
        #region Components

        private IContainer components;

        #endregion

        #region Fields

        private TypesManager _MngRef;

        #endregion

        #region Type Overrides

        /// <summary>
        /// Shows the report for the calendar.
        /// </summary>
        public override void ShowReport()
        {
            if (Initialized)
            {
                _MngRef.ShowCalendarReport(Quoting, Rollover);
            }
        }
        /// <summary>
        /// Shows the report for the expires for the calendar.
        /// </summary>
        public override void ShowExpiresReport()
        {
            if (Initialized && HasRollover)
            {
                _MngRef.ShowRolloverExpiryReport(Rollover.Frequency, Rollover);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets a value indicating whether this instance has rollover expires.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has rollover expires; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public override bool HasRolloverExpires
        {
            get
            {
                // Rollover expiries are offered only when the base view allows them and the
                // connected API reports version 4.4.4 or later.
                return base.HasRolloverExpires && _MngRef.API.VersionInfo.IsGreaterThanEqualTo("4.4.4");
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Gets the quoting indexes for the current calendar's rollover date range.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<DateTime> GetQuotingIndexes()
        {
            // With no quoting range there is nothing to enumerate, so an empty array is returned
            // rather than null.
            if (!HasQuoting)
            {
                return new DateTime[0];
            }
            RangeUri unit = this.Quoting.Clone();
            // Ranges without their own indexes fall back to the API's rollover index lookup;
            // ranges with indexes are expanded locally.
            if (!unit.HasIndexes)
            {
                return _MngRef.API.GetRolloverIndexes(unit).ToArray();
            }
            return unit.GetSeriesIndexes();
        }
        /// <summary>
        /// Gets the holiday indexes for the current calendar's rollover date range.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<DateTime> GetHolidayIndexes()
        {
            if (!HasQuoting)
            {
                return new DateTime[0];
            }
            RangeUri unit = this.Quoting.Clone();
            return unit.GetHolidays();
        }
        /// <summary>
        /// Gets the rollover indexes for the current calendar.
        /// </summary>
        /// <returns></returns>
        public override IEnumerable<DateTime> GetRolloverIndexes()
        {
            // Both an initialized view and a rollover range are required, since the range is
            // aligned against the quoting start year.
            if (!Initialized || !HasRollover)
            {
                return new DateTime[0];
            }
            RangeUri unit = this.Rollover.Clone();
            // The rollover range is aligned to the year the quoting range starts in, so rollover
            // dates line up with the quoted period.
            unit = unit.Align(Quoting.FromDate.Year);
            return _MngRef.API.GetRolloverIndexes(unit).ToArray();
        }
        /// <summary>
        /// Gets the rollover expires for the current calendar.
        /// </summary>
        /// <returns></returns>
        public override DataTable GetRolloverExpires()
        {
            if (!Initialized || !HasRollover)
            {
                // An empty table with no columns stands in for "no expiries" so callers can bind
                // it without a null check.
                return new DataTable();
            }
            RangeUri unit = this.Rollover.Clone();
            unit = unit.Align(Quoting.FromDate.Year);
            // The expiry query is keyed by a calendar type built from the rollover frequency, and
            // runs over the aligned range widened by Resize(-1, 1).
            return _MngRef.API.GetRolloverExpiryDates("calendartype://" + Rollover.Frequency, unit.Resize(-1, 1))
                .ToFilterTable();
        }
        /// <summary>
        /// Initializes the specified manager.
        /// </summary>
        /// <param name="manager">The manager.</param>
        [ComVisible(false)]
        public void Initialize(TypesManager manager)
        {
            base.Initialize(manager);
            // The manager reference is kept only after base initialization; the report and index
            // methods call through it once Initialized is true.
            _MngRef = manager;
        }

        /// <summary>
        /// Requests a model to be launched off a drop action.
        /// </summary>
        /// <param name="e">The dropped data.</param>
        /// <returns></returns>
        public override string PageDragDrop(object e)
        {
            // A null or non-string payload becomes null through the "as" cast and is passed to
            // SplitUris as it is.
            var uris = (e as string).SplitUris().ToArray();
            if (uris.ContainsModelUris())
            {
                // only model uris launch the application
                RaiseOnAction(this, new ExecutionEventArgs(uris.GetModelUris().FirstOrDefault(), ExecutionMethod.None));
            }
            // The drop result is always an empty string, whether or not a model was launched.
            return String.Empty;
        }
        /// <summary>
        /// Requests the visual cue while dragging a model out of the page.
        /// </summary>
        /// <param name="e">The dragged data.</param>
        /// <returns></returns>
        public override string PageDragOver(object e)
        {
            var uris = (e as string).SplitUris().ToArray();
            // Returning "1" signals the page to show the drag cue; an empty string shows none.
            if (!uris.ContainsModelUris()) return String.Empty;
            return "1";
        }

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes an instance of a <see cref="CalendarView"/>
        /// </summary>
        public CalendarViewExt()
        {
            InitializeComponent();
        }

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CalendarViewExt
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "CalendarViewExt";
            this.ResumeLayout(false);

        }

        #endregion
    }
}

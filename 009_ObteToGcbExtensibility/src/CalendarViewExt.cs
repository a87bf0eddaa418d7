using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Dialogs;

namespace ObteTo.Gcb.Extensibility
{
    /// <summary> CalendarViewExt is used to draw a calendar. The control uses dates from
    /// the server calendar as well as quoting and rollover information.</summary>
    [ComVisible( true )]
    public partial class CalendarViewExt : CalendarView
    {
        ///<summary> The manager reference used to get rollover information. </summary>
        private GcbManager _MngRef;

        /// <summary> Default constructor. </summary>
        public CalendarViewExt()
        {
            InitializeComponent();
        }

        /// <summary> Shows the calendar report in the viewer. </summary>
        public override void ShowReport()
        {
            // _MngRef is set only by Initialize(GcbManager); the base Initialized check guards
            // against the null it holds before that call.
            if ( base.Initialized )
                _MngRef.ShowCalendarReport( base.Quoting, base.Rollover, null, false );
        }

        /// <summary> Shows the report about when rollover expiry will happen.</summary>
        public override void ShowExpiresReport()
        {
            if ( base.Initialized && base.HasRollover )
                _MngRef.ShowRolloverExpiryReport( base.Rollover.Frequency, base.Rollover, null, false );
        }

        #region Quoting

        /// <summary> Gets quoting indexes in the form of DateTime array.</summary>
        public override IEnumerable<DateTime> GetQuotingIndexes()
        {
            // If this instance does not have an quoting set returns an emtpy array
            if ( !HasQuoting )
                return new DateTime[ 0 ];

            // Clones the quoting recored
            var uri = this.Quoting.Clone();

            // If the cloned object has intraday set
            if ( uri.IsIntraday )
                uri.FrequencyMethod = FrequencyMethod.Daily;// Changes to daily else we'll get to many values

            // Gets the series for the indexes
            return uri.GetSeriesIndexes();
        }

        #endregion
        #region Holidays

        /// <summary> Gets holiday indexes. </summary>
        public override IEnumerable<DateTime> GetHolidayIndexes()
        {
            // If this instance does not have an quoting set returns an emtpy array
            if ( !HasQuoting )
                return new DateTime[ 0 ];

            // Clones the quoting record
            RangeUri uri = this.Quoting.Clone();

            // If the cloned object has intraday set
            if ( uri.IsIntraday )
                uri.FrequencyMethod = FrequencyMethod.Daily;// Changes to daily else we'll get to many values

            // Gets the holidays
            return uri.GetHolidays();
        }

        #endregion
        #region Rollovers

        /// <summary> Gets all rollover indexes. </summary>
        public override IEnumerable<DateTime> GetRolloverIndexes()
        {
            // If this instance does not have a rollover set returns nothing
            if ( !Initialized || !HasRollover )
                yield break;

            // Clones the rollover record
            RangeUri rollover = this.Rollover.Clone();

            // Aligns on the quoting year
            rollover = rollover.Align( Quoting.FromDate.Year );

            // Resizes one year backwards and one year forwards
            DateTime[] ids = _MngRef.GcbAPI.GetRolloverIndexes( rollover.Resize( -1, 1, DateInterval.Year ) ).ToArray();

            // Only the indexes of the quoting year are drawn
            var year = Quoting.FromDate.Year;

            // Iterates all indexes and returns if its for this year only
            foreach ( DateTime dt in ids ) if ( dt.Year == year )
                    yield return dt;
        }

        /// <summary> Gets rollover expires. </summary>
        public override DataTable GetRolloverExpires()
        {
            // If this instance does not have a rollover set returns an empty table
            if ( !Initialized || !HasRollover )
                return new DataTable();

            // Clones the rollover record
            RangeUri rollover = this.Rollover.Clone();

            // Aligns on the quoting year
            rollover = rollover.Align( Quoting.FromDate.Year );

            // Resizes one year backwards and one year forwards
            return _MngRef.GcbAPI.GetRolloverExpires( rollover.Resize( -1, 1, DateInterval.Year ) );
        }

        #endregion
        /// <summary> Initilaizes the calendar control. </summary>
        /// <param name="manager"> Manager information. </param>
        [ComVisible( false )]
        public void Initialize( GcbManager manager )
        {
            // Calls base class method
            base.Initialize( manager.Dialogs );

            // Sets the manager reference that are needed to get
            // rollover indexes and expires
            this._MngRef = manager;
        }

        ///<summary> Executes a drag and drop command. </summary>
        ///<param name="e"> Event argument that contains information. </param>
        ///<returns> A result. </returns>
        public override string PageDragDrop( object e )
        {
            // A non-string argument becomes null through the as cast; only curve and curve
            // definition URIs are kept from the split list.
            var uris = ( e as string ).SplitUris().Where( u => UriBase.IsCurveUri( u ) || UriBase.IsCurveDefinitionUri( u ) ).ToArray();

            // If zero URIs just return empty
            if ( uris.Length == 0 )
                return string.Empty;

            // Replaces the prefix with the curve definition prefix
            uris = uris.ReplacePrefix( "curvedefinition" ).ToArray();

            // raises on action
            base.RaiseOnAction( this, new ExecutionEventArgs( uris.FirstOrDefault(), ExecutionMethod.None ) );

            // done
            return string.Empty;
        }

        ///<summary> Drops URI types over calendar control. </summary>
        ///<param name="e"> Event argument that contains information. </param>
        ///<returns> A result. </returns>
        public override string PageDragOver( object e )
        {
            // Calls the util method
            if ( !( ( e as string ).SplitUris().Where( u => UriBase.IsCurveUri( u ) || UriBase.IsCurveDefinitionUri( u ) ).Any() ) )
                return string.Empty;

            // Accepts the drop
            return "1";
        }

    }
}

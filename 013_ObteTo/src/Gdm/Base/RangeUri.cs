/*
 * Models a "range" URI that describes either a dated series (frequency, scale, from, to, plus a TZ
 * time-zone parameter) or an integer vector (start, end, step), and keeps the URI fragments and
 * their parsed values in step. Property setters write the fragment through the base URI class and
 * then re-derive the typed fields, so the string form and the parsed form change together. Writes
 * to a read-only instance, or to properties of the other kind, are silently dropped. The SetUri
 * overloads reset the instance and then assign frequency, scale, dates and time zone in that
 * order. Index generation, date parsing and alignment are delegated to SeriesIndexer and
 * VectorIndexer, which receive this instance; Merge, Resize and Align work on a Clone and leave
 * this instance unchanged.
 */
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.Base
{    
    /// <summary>
    /// Exposed to COM through the _RangeUri interface and serializable through DataContract; XML
    /// serialization skips the parsed properties marked XmlIgnore, so the URI text carries the
    /// state.
    /// </summary>
    [Guid("3314AF4D-1F7F-4e8d-907B-3FB759C9C0D4"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_RangeUri))]
    [Serializable, DataContract]
    public class RangeUri: UriBase, IEntity<RangeUri>, IReadOnlyEntity<RangeUri>, ICloneable<RangeUri>, ICopyable<RangeUri>, IReplicable, IDataView, _RangeUri
    {
        #region Internal Fields....................................................................

        /// <summary>
        /// Selects the fragment layout (series or vector) and which indexer the public methods
        /// call; it is set by the constructors and the SetUri overloads.
        /// </summary>
        RangeKind              _Kind;
        /// <summary>
        /// Parsed from the first comma-separated item of fragment 0 by InitFrequency; a standard
        /// calendar name can replace it with the frequency of that calendar's stored algorithm.
        /// </summary>
        FrequencyMethod        _FrequencyMethod;
        /// <summary>
        /// Parsed from the second comma-separated frequency item, the offset; it stays Default when
        /// that item is absent or blank.
        /// </summary>
        FrequencyMethod        _OffsetMethod;
        ScaleMethod            _ScaleMethod;
        /// <summary>
        /// Parsed and aligned bounds; DateTime.MinValue or MaxValue means "no date", which is what
        /// HasFromDate and HasToDate test.
        /// </summary>
        DateTime               _FromDate;
        DateTime               _ToDate;
        /// <summary>
        /// Number after the colon of the first frequency item, e.g. "M:3" gives 3; it is never
        /// below 1.
        /// </summary>
        int                    _Interval;
        string                 _Offset;
        /// <summary>
        /// Number after the colon of the offset text, or 0 when the offset has no colon.
        /// </summary>
        int                    _OffsetInterval;
        /// <summary>
        /// Seven-character working-day mask read by SeriesIndexer; it is reset to "FTTTTTF" on
        /// every frequency change and only replaced for business frequencies.
        /// </summary>
        string                 _Pattern;        
        CalendarBaseType       _BaseType;
        CalendarBaseType       _OffsetType;
        /// <summary>
        /// Holiday calendar whose Algorithm feeds HolidayRules; an empty CalendarInfo (IsValid
        /// false) means the holiday methods return nothing.
        /// </summary>
        CalendarInfo           _HolidayCalendar;
        /// <summary>
        /// Cache for the TimeZoneInfo property; it is set to null whenever the TZ parameter changes
        /// or on Reset so the getter rebuilds it.
        /// </summary>
        TimeZoneInfo           _TimeZoneInfo;        
        /// <summary>
        /// From and to text exactly as supplied (for example a relative or preset expression),
        /// before parsing and alignment; GetOriginalUri and the holiday methods use these instead
        /// of the aligned fragments.
        /// </summary>
        string                 _OrgFrom;
        string                 _OrgTo;        
        /// <summary>
        /// Vector bounds, where 0 stands for "default"; StepValue is kept at 1 or more by its
        /// setter.
        /// </summary>
        int                    _StartValue;
        int                    _EndValue;
        int                    _StepValue;

        #endregion

        #region Constants..........................................................................

        /// <summary>
        /// Fragment positions for the series layout; the vector positions below reuse indexes 0 to
        /// 2, so which meaning applies depends on _Kind.
        /// </summary>
        const int              UF_FREQUENCY   = 0;
        const int              UF_SCALE       = 1;
        const int              UF_FROM        = 2;
        const int              UF_TO          = 3;
        const int              UF_START       = 0;
        const int              UF_END         = 1;
        const int              UF_STEP        = 2;

        /// <summary>
        /// Query-parameter name under which the time zone is stored in the URI; DP_TIMEZONE and
        /// DP_FILL are property-item names read by the static Merge, and DP_FILL is also reused as
        /// a parameter name.
        /// </summary>
        public const string    RANGE_TIMEZONE = "TZ";
        public const string    DP_TIMEZONE    = "TimeZone";
        public const string    DP_FILL        = "Fill";
        /// <summary>
        /// METHOD_DEF is the token written into fragments that hold no explicit value; RANGE_MIN
        /// and RANGE_MAX are written as from or to text when a DateTime bound is MinValue or
        /// MaxValue.
        /// </summary>
        public const string    METHOD_DEF     = "default";
        public const string    RANGE_MIN      = "min";
        public const string    RANGE_MAX      = "max";

        #endregion

        #region Constructors.......................................................................

        /// <summary>
        /// Starts as a series range with frequency and scale "default" and no from/to fragments;
        /// the other constructors chain here before calling SetUri.
        /// </summary>
        public RangeUri()
            : base("range", 0, new string[] { "default", "default", null, null })
        {
            _Kind = RangeKind.Series;
        }

        /// <summary>
        /// The kind is inferred from the text with GetKind, so a non-empty string that is not a
        /// range URI produces RangeKind.None, and then most operations fall into their default
        /// branches.
        /// </summary>
        public RangeUri(string uri)
            : this(uri, GetKind(uri))
        {
        }
        
        /// <summary>
        /// Only the kind changes; the default fragments stay, so a vector built here reads Start
        /// and End as "default" and IsDefault is true.
        /// </summary>
        public RangeUri(RangeKind kind)
            : this()
        {
            _Kind = kind;
        }


        public RangeUri(string uri, RangeKind kind)
            : this()
        {
            SetUri(uri, kind);
        }
                
        /// <summary>
        /// Like the constructors that follow, this starts from the default state and forwards its
        /// arguments to the SetUri overload with the same parameters, where the values are
        /// normalised.
        /// </summary>
        public RangeUri(FrequencyMethod frequency, ScaleMethod scale, RangeMethod range)
            : this()
        {
            SetUri(frequency, scale, range);
        }

                
        public RangeUri(string frequency, string scale, string from, string to)
            : this()
        {
            SetUri(frequency, scale, from, to);
        }
                
        public RangeUri(FrequencyMethod frequency, ScaleMethod scale, RangeMethod range, string timeZone)
            : this()
        {
            SetUri(frequency, scale, range, timeZone);
        }
                
        public RangeUri(string frequency, string scale, string from, string to, string timeZone)
            : this()
        {
            SetUri(frequency, scale, from, to, timeZone);
        }
                
        public RangeUri(FrequencyMethod frequency, ScaleMethod scale, DateTime from, DateTime to)
            : this()
        {
            SetUri(frequency, scale, from, to);
        }
                
        public RangeUri(string frequency, string scale, DateTime from, DateTime to)
            : this()
        {
            SetUri(frequency, scale, from, to);
        }

                
        public RangeUri(FrequencyMethod frequency, ScaleMethod scale, DateTime from, DateTime to, string timeZone)
            : this()
        {
            SetUri(frequency, scale, from, to, timeZone);
        }

                
        public RangeUri(string frequency, string scale, DateTime from, DateTime to, string timeZone)
            : this()
        {
            SetUri(frequency, scale, from, to, timeZone);
        }

                
        public RangeUri(FrequencyMethod frequency, ScaleMethod scale)
            : this()
        {
            SetUri(frequency, scale);
        }

        public RangeUri(DateTime from, DateTime to)
            : this()
        {
            SetUri(from, to);
        }
        
        public RangeUri(DateTime from, DateTime to, string timeZone)
            : this()
        {
            SetUri(from, to, timeZone);
        }
        
        public RangeUri(int start, int end)
            : this()
        {
            SetUri(start, end);
        }
        
        public RangeUri(int start, int end, int step)
            : this()
        {
            SetUri(start, end, step);
        }
        
        public RangeUri(string start, string end, string step)
            : this()
        {
            SetUri(start, end, step);
        }
                
        /// <summary>
        /// The read-only flag is applied after parsing because the property setters ignore writes
        /// once IsReadOnly is set.
        /// </summary>
        public RangeUri(string uri, bool readOnly, RangeKind kind)
            : this()
        {
            SetUri(uri, readOnly, kind);
        }
        
        /// <summary>
        /// The explicit time zone overrides any TZ parameter in the URI text, since it is assigned
        /// after the URI is parsed.
        /// </summary>
        public RangeUri(string uri, string timeZone, bool readOnly, RangeKind kind)
            : this()
        {
            SetUri(uri, timeZone, readOnly, kind);
        }

        #endregion

        #region Virtual Methods...................................................................

        /// <summary>
        /// Copies through the source's original URI text and kind, so relative or preset
        /// expressions are parsed again rather than the source's aligned dates being taken over.
        /// </summary>
        public virtual void CopyFrom(RangeUri uri)
        {
            this.SetUri(uri.GetOriginalUri(), uri.Kind);
        }

        /// <summary>
        /// Pushes this range's original URI text and kind into the target, which then re-parses it.
        /// </summary>
        public virtual void CopyTo(RangeUri uri)
        {
            uri.SetUri(this.GetOriginalUri(), this.Kind);
        }

        #endregion

        #region Overridable Methods...............................................................

        /// <summary>
        /// Unlike FromJson, this takes the deserialized object's current URI (with aligned dates)
        /// and parses it with this instance's existing kind rather than the deserialized one.
        /// </summary>
        public override void FromXml(string xml)
        {            
            SetUri(BaseGlobals.ConvertFromXml<RangeUri>(xml).GetUri());
        }
        
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this, typeof(RangeUri));
        }
        
        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson<RangeUri>(this);
        }
        
        /// <summary>
        /// Goes through CopyFrom, so the original from/to text and the kind of the deserialized
        /// object are carried over.
        /// </summary>
        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<RangeUri>(json));
        }
        
        /// <summary>
        /// Rebuilds a fresh instance from the original URI text including parameters; IsReadOnly is
        /// not carried over, so the clone is writable even when this range is read-only, which
        /// Merge, Resize and Align rely on.
        /// </summary>
        public RangeUri Clone()
        {
            return new RangeUri(GetOriginalUri(), Kind);
        }

        #endregion

        #region Public Methods....................................................................

        /// <summary>
        /// Produces one column "Index" typed as object, holding DateTime values for a series or int
        /// values for a vector; for any other kind the table has the column but no rows.
        /// </summary>
        public DataTable ToDataTable()
        {            
            DataTable table = new DataTable { TableName = "Indexes" };
            table.Columns.Add(new DataColumn("Index", typeof(object)));
            
            switch( Kind )
            {
                case RangeKind.Series :

                    DateTime[] dates = GetSeriesIndexes();
                    // Presizing the row store to the index count avoids repeated growth while the
                    // rows are added.
                    table.MinimumCapacity = dates.Length;

                    foreach( DateTime date in dates )
                    {
                        DataRow row = table.NewRow();
                        row["Index"] = date;
                        table.Rows.Add(row);
                    }

                    break;

                case RangeKind.Vector :

                    int[] vectors = this.GetVectorIndexes();
                    table.MinimumCapacity = vectors.Length;

                    foreach( int vector in vectors )
                    {
                        DataRow row = table.NewRow();
                        row["Index"] = vector;
                        table.Rows.Add(row);
                    }

                    break;

            }

            return table;
        }

        public DataSet ToDataSet()
        {
            // Wraps the same single table in a DataSet.
            return ToDataTable().AsDataSet();
        }

        /// <summary>
        /// Delegates to the indexer for the kind; for an unsupported kind a new default series
        /// range is returned instead of a copy of this one.
        /// </summary>
        public RangeUri Append(int intervals)
        {
            switch( _Kind )
            {
                case RangeKind.Series : return SeriesIndexer.Append(this, intervals);
                case RangeKind.Vector : return VectorIndexer.Append(this, intervals);
                default               : return new RangeUri();
            }
        }

        public RangeUri Prepend(int intervals)
        {
            switch( _Kind )
            {
                case RangeKind.Series : return SeriesIndexer.Prepend(this, intervals);
                case RangeKind.Vector : return VectorIndexer.Prepend(this, intervals);
                default               : return new RangeUri();
            }
        }

        /// <summary>
        /// Returns 0 for anything other than a vector, and CalFromDate/CalToDate below return
        /// DateTime.MinValue for anything other than a series, so callers must check Kind before
        /// treating these as real values.
        /// </summary>
        public int CalStartValue(int intervals)
        {
            if( _Kind != RangeKind.Vector ) return 0;
            return VectorIndexer.CalStartValue(this, intervals);
        }
        
        public int CalEndValue(int intervals)
        {
            if( _Kind != RangeKind.Vector ) return 0;
            return VectorIndexer.CalEndValue(this, intervals);
        }
        
        public DateTime CalFromDate(int intervals)
        {
            if( _Kind != RangeKind.Series ) return DateTime.MinValue;
            return SeriesIndexer.CalFromDate(this, intervals);
        }
        
        public DateTime CalToDate(int intervals)
        {
            if( _Kind != RangeKind.Series ) return DateTime.MinValue;
            return SeriesIndexer.CalToDate(this, intervals);
        }
        
        /// <summary>
        /// Picks the date unit matching the frequency (business and daily both step by days) and
        /// hands off to the three-argument Resize; a series with Default or another unlisted
        /// frequency, or a range of another kind, gets an unchanged clone.
        /// </summary>
        public RangeUri Resize(int fromValue, int toValue)
        {
            switch( _Kind )
            {
                case RangeKind.Series :
                
                    switch( FrequencyMethod )
                    {
                        case FrequencyMethod.Annually   : return Resize(fromValue, toValue, DateInterval.Year);
                        case FrequencyMethod.Quarterly  : return Resize(fromValue, toValue, DateInterval.Quarter);
                        case FrequencyMethod.Monthly    : return Resize(fromValue, toValue, DateInterval.Month);
                        case FrequencyMethod.Weekly     : return Resize(fromValue, toValue, DateInterval.WeekOfYear);                    
                        case FrequencyMethod.Business   :
                        case FrequencyMethod.Daily      : return Resize(fromValue, toValue, DateInterval.Day);
                        case FrequencyMethod.Hourly     : return Resize(fromValue, toValue, DateInterval.Hour);
                        case FrequencyMethod.Minutely   : return Resize(fromValue, toValue, DateInterval.Minute);
                        case FrequencyMethod.Secondly   : return Resize(fromValue, toValue, DateInterval.Second);
                    }
                    
                    break;

                case RangeKind.Vector :
                    
                    // The interval argument is ignored for vectors; Day is passed only to satisfy
                    // the signature.
                    return Resize(fromValue, toValue, DateInterval.Day);
            }

            return Clone();
        }
        
        /// <summary>
        /// Shifts each end of a clone independently; ends that are missing stay missing.
        /// </summary>
        public RangeUri Resize(int fromValue, int toValue, DateInterval interval)
        {
            RangeUri uri = Clone();
            
            switch( _Kind )
            {
                case RangeKind.Series :

                    // Series ends move by whole intervals via AddIntervals; assigning FromDate and
                    // ToDate also re-runs alignment on the clone.
                    if( uri.HasFromDate ) uri.FromDate = uri.FromDate.AddIntervals(fromValue, interval);
                    if( uri.HasToDate )   uri.ToDate   = uri.ToDate.AddIntervals(toValue, interval);

                    break;
                
                case RangeKind.Vector : 
                    
                    if( uri.HasStartValue )
                    {
                        // Start is clamped to at least 1 and End to at least the new Start: with
                        // Start 3, End 10, fromValue -5 and toValue -20, Start becomes 1 (3-5 is
                        // below 1) and End becomes 1 (10-20 is below Start).
                        uri.StartValue = ((uri.StartValue + fromValue) < 1) ? 1 : (uri.StartValue + fromValue);
                    }
                    
                    if( uri.HasEndValue )
                    {
                        uri.EndValue = ((uri.EndValue + toValue) < uri.StartValue) ? uri.StartValue : (uri.EndValue + toValue);
                    }
                    
                    break;
            }

            return uri;
        }

        /// <summary>
        /// No kind check is made here; the indexer receives this range whatever its kind.
        /// </summary>
        public int GetIndexOf(DateTime index)
        {
            return SeriesIndexer.GetIndexOf(this, index);
        }

        public int GetIndexOf(int index)
        {
            return VectorIndexer.GetIndexOf(this, index);
        }

        /// <summary>
        /// Returns an empty array rather than null when the kind does not match, and
        /// GetSeriesIndexes below does the same.
        /// </summary>
        public int[] GetVectorIndexes()
        {
            return _Kind != RangeKind.Vector ? new int[]   { } : VectorIndexer.GetIndexes(this);
        }

        public DateTime[] GetSeriesIndexes()
        {
            return _Kind != RangeKind.Series ? new DateTime[] { } : SeriesIndexer.GetIndexes(this);
        }

        /// <summary>
        /// Number of index points as computed by the indexer; 0 for an unsupported kind.
        /// </summary>
        public int GetIndexesSize()
        {
            switch( _Kind )
            {
                case RangeKind.Series : return SeriesIndexer.GetIndexesSize(this);
                case RangeKind.Vector : return VectorIndexer.GetIndexesSize(this);
                default               : return 0;
            }
        }

        /// <summary>
        /// Returns False when the kinds differ or when the target equals this range's URI string,
        /// Default when the target reaches outside this range on either end, and True when it lies
        /// within it.
        /// </summary>
        public TriState CanRescale(RangeUri to)
        {
            if( _Kind != to.Kind ) return TriState.False;

            switch( _Kind )
            {
                case RangeKind.Series :
                    
                     if( to.Equals(GetUri()) ) return TriState.False;
    
                     if( (to.FromDate < FromDate) || (to.ToDate > ToDate) )
                     {
                         return TriState.Default;
                     }
                     
                     return TriState.True;
                
                case RangeKind.Vector : 
                
                    if( to.Equals(GetUri()) ) return TriState.False;
    
                    if( (to.StartValue < StartValue) || (to.EndValue > EndValue) )
                    {
                        return TriState.Default;
                    }
                    
                    return TriState.True;

                default : 
                    
                    return TriState.False;
            }
        }
        
        /// <summary>
        /// Uses this range's own bounds together with the given window; the index methods below
        /// instead apply the window to a Merge clone and leave this range unchanged.
        /// </summary>
        public int GetPeriods(int startValue, int endValue)
        {
            return VectorIndexer.GetPeriods(this, startValue, endValue);
        }

        public int[] GetVectorIndexes(int startValue, int endValue)
        {
            return VectorIndexer.GetIndexes(Merge(startValue, endValue));
        }

        public int GetIndexesSize(int startValue, int endValue)
        {
            return VectorIndexer.GetIndexesSize(Merge(startValue, endValue));
        }

        public int GetPeriods(DateTime from, DateTime to)
        {
            return SeriesIndexer.GetPeriods(this, from, to);
        }
        
        public DateTime[] GetSeriesIndexes(DateTime from, DateTime to)
        {
            return SeriesIndexer.GetIndexes(Merge(from, to));
        }
        
        public int GetIndexesSize(DateTime from, DateTime to)
        {
            return SeriesIndexer.GetIndexesSize(Merge(from, to));
        }
        
        /// <summary>
        /// Aligns to whole calendar years: Align(y) spans 1 January of y to 31 December of y,
        /// ending at 23:59:59 for hourly, minutely or secondly frequencies and at midnight
        /// otherwise.
        /// </summary>
        public RangeUri Align(int year)
        {
            return Align(year, year);
        }
        
        public RangeUri Align(int fromYear, int toYear)
        {
            if( Kind != RangeKind.Series ) return Clone();
            
            return Merge(new DateTime(fromYear, 1, 1, 00, 00, 00, DateTimeKind.Local), IsIntraday ? new DateTime(toYear, 12, 31, 23, 59, 59, DateTimeKind.Local) 
                                                                                                   : new DateTime(toYear, 12, 31, 00, 00, 00, DateTimeKind.Local));
        }
        
        /// <summary>
        /// Vector ranges are returned as plain clones; for series, missing dates leave the
        /// corresponding end as it is (see Merge(DateTime, DateTime)).
        /// </summary>
        public RangeUri Align(DateTime fromDate, DateTime toDate)
        {
            if( Kind != RangeKind.Series ) return Clone();
            
            return Merge(fromDate, toDate);
        }
        
        public RangeUri Merge(string uri)
        {
            return Merge(uri, RangeMergeOption.Default);
        }
        
        /// <summary>
        /// The incoming text is parsed with its own inferred kind, so a string of the other kind
        /// leaves this range unchanged.
        /// </summary>
        public RangeUri Merge(string uri, RangeMergeOption options)
        {
            return Merge(new RangeUri(uri, GetKind(uri)), options);
        }
        
        public RangeUri Merge(RangeUri uri)
        {
            return Merge(uri, RangeMergeOption.Default);
        }
        
        /// <summary>
        /// Builds the result on a clone; when the kinds differ that clone is returned untouched.
        /// Each option flag controls one part: Frequency and Scale copy the incoming value (under
        /// OnlyIfDefault only when the clone still has the default), and Range either combines,
        /// fills or replaces the bounds.
        /// </summary>
        public RangeUri Merge(RangeUri uri, RangeMergeOption options)
        {
            RangeUri target = Clone();
            
            if( _Kind != uri.Kind ) return target;
            
            switch( _Kind )
            {
                case RangeKind.Series :
                
                    if( options.HasFlag(RangeMergeOption.Frequency) )
                    {
                        if( options.HasFlag(RangeMergeOption.OnlyIfDefault) )
                        {
                            // OnlyIfDefault keeps an explicit frequency and only fills a Default
                            // one; the scale below follows the same rule.
                            if( target.FrequencyMethod == FrequencyMethod.Default ) target.Frequency = uri.Frequency;
                        }
                        else
                        {
                            target.Frequency = uri.Frequency;
                        }
                    }
    
                    if( options.HasFlag(RangeMergeOption.Scale) )
                    {
                        if( options.HasFlag(RangeMergeOption.OnlyIfDefault) )
                        {
                            if( target.ScaleMethod == ScaleMethod.Default ) target.Scale = uri.Scale;
                        }
                        else
                        {
                            target.Scale = uri.Scale;
                        }
                    }
    
                    if( options.HasFlag(RangeMergeOption.Range) )
                    {
                        // Combine widens rather than replaces: an open-ended target takes the
                        // other range whole, otherwise each end moves only outward, e.g. target
                        // days 10 to 20 combined with 5 to 15 gives 5 to 20.
                        if( options.HasFlag(RangeMergeOption.Combine) )
                        {
                            if( target.IsOpenEnded )
                            {
                                target.From     = uri.From;
                                target.To       = uri.To;
                                target.TimeZone = uri.TimeZone;
                            }
                            else
                            {
                                if( uri.FromDate < target.FromDate ) target.From = uri.From; 
                                if( uri.ToDate > target.ToDate )     target.To   = uri.To;
                                // The time zone is always taken from the incoming range in the
                                // combine branch, even when neither end moved.
                                target.TimeZone = uri.TimeZone;
                            }
                        }
                        else if( options.HasFlag(RangeMergeOption.OnlyIfDefault) )
                        {
                            // With OnlyIfDefault the bounds are replaced only when the target has
                            // no range of its own.
                            if( target.IsOpenEnded )
                            {
                                target.From     = uri.From;
                                target.To       = uri.To;
                                target.TimeZone = uri.TimeZone;
                            }
                        }
                        else
                        {
                            target.From     = uri.From;
                            target.To       = uri.To;
                            target.TimeZone = uri.TimeZone;
                        }
                    }
    
                    return target;

                case RangeKind.Vector : 
                    
                    // Vector merges ignore the Frequency and Scale flags; only the Range flag has
                    // an effect.
                    if( options.HasFlag(RangeMergeOption.Range) )
                    {
                        if( options.HasFlag(RangeMergeOption.Combine) )
                        {
                            if( target.IsOpenEnded )
                            {
                                target.Start = uri.Start;
                                target.End   = uri.End;
                                target.Step  = uri.Step;
                            }
                            else
                            {
                                if( uri.StartValue < target.StartValue ) target.StartValue = uri.StartValue; 
                                if( uri.EndValue > target.EndValue )     target.EndValue   = uri.EndValue;
                                // Step is always taken from the incoming range when combining,
                                // even when neither bound moved.
                                target.Step = uri.Step;
                            }
                        }
                        else if( options.HasFlag(RangeMergeOption.OnlyIfDefault) )
                        {
                            if( target.IsOpenEnded )
                            {
                                target.Start = uri.Start;
                                target.End   = uri.End;
                                target.Step  = uri.Step;
                            }
                        }
                        else
                        {
                            target.Start = uri.Start;
                            target.End   = uri.End;
                            target.Step  = uri.Step;
                        }
                    }
    
                    return target;

                default : return target;
            }
        }
        
        /// <summary>
        /// Ends passed as missing dates (per IsMissing) keep the clone's current value; a
        /// non-series range is returned unchanged.
        /// </summary>
        public RangeUri Merge(DateTime fromDate, DateTime toDate)
        {
            RangeUri target = Clone();
            
            if( _Kind != RangeKind.Series ) return target;

            if( !fromDate.IsMissing() ) target.FromDate = fromDate;
            if( !toDate.IsMissing() )   target.ToDate   = toDate;
            
            return target;
        }

        /// <summary>
        /// Both bounds are written without a missing check; a 0 becomes "default" through the
        /// StartValue and EndValue setters, and negative values are made positive.
        /// </summary>
        public RangeUri Merge(int startValue, int endValue)
        {
            RangeUri target = Clone();
            
            if( _Kind != RangeKind.Vector ) return target;

            target.StartValue = startValue;
            target.EndValue   = endValue;
            
            return target;
        }

        public RangeUri Merge(FrequencyMethod frequency)
        {
            RangeUri target = Clone();
            
            if( _Kind == RangeKind.Series )
            {
                target.FrequencyMethod = frequency;
            }
            
            return target;
        }
        
        /// <summary>
        /// Builds a range from URI text, then applies the TimeZone and Fill property items as URI
        /// parameters when present and non-empty; with a null property list it only parses the
        /// text.
        /// </summary>
        public static RangeUri Merge(IEnumerable<IReadOnlyPropertyItem> properties, string uri, RangeKind kind)
        {
            return Merge(properties, uri, kind, false);
        }
        
        public static RangeUri Merge(IEnumerable<IReadOnlyPropertyItem> properties, string uri, RangeKind kind, bool readOnly)
        {
            if( properties == null ) return new RangeUri(uri, readOnly, kind);

            IReadOnlyPropertyItem[] list = properties.AsArray();
            IReadOnlyPropertyItem  item;

            RangeUri range = new RangeUri(uri, kind);

            item = list.Find(DP_TIMEZONE); 
            
            if( item != null && !item.IsEmpty() )
            {
                range.SetParameter(RANGE_TIMEZONE, item.Value);
            }

            item = list.Find(DP_FILL);
            
            if( item != null && !item.IsEmpty() )
            {
                range.SetParameter(DP_FILL, item.Value);
            }

            // Read-only is applied last because the parameter setters above would be blocked
            // otherwise.
            range.IsReadOnly = readOnly;
                        
            return range;
        }

        #endregion

        #region Public Methods....................................................................

        /// <summary>
        /// Two open-ended ranges always contain each other, whatever their kinds; otherwise
        /// containment needs the same kind and both of this range's ends to enclose the other's,
        /// inclusive.
        /// </summary>
        public bool ContainsRange(RangeUri uri)
        {
            if( IsOpenEnded && uri.IsOpenEnded ) return true;

            switch( _Kind )
            {
                case RangeKind.Series : 
                    return uri.Kind == RangeKind.Series ? (FromDate <= uri.FromDate && ToDate >= uri.ToDate) : false;
                
                case RangeKind.Vector : 
                    return uri.Kind == RangeKind.Vector ? (StartValue <= uri.StartValue && EndValue >= uri.EndValue) : false;

                default : return false;
            }
        }

        #endregion

        #region Con,vert Methods..................................................................

        /// <summary>
        /// Without a TZ parameter the value passes through unchanged; with one, it is converted
        /// into that zone and relabelled Local so later conversions treat it as wall-clock time.
        /// </summary>
        internal DateTime ConvertTime(DateTime value)
        {
            if( !HasTimeZone ) return value;

            return TimeZoneInfo.ConvertTime(value, TimeZoneInfo).SetKind(DateTimeKind.Local);
        }

        /// <summary>
        /// Without a TZ parameter the machine's local zone is assumed, and ConvertTimeFromUtc below
        /// falls back to local time in the same way.
        /// </summary>
        internal DateTime ConvertTimeToUtc(DateTime value)
        {
            if( !HasTimeZone ) return value.ToUniversalTime();

            return CoreGlobals.ConvertTimeToUtc(value, TimeZoneInfo);
        }

        internal DateTime ConvertTimeFromUtc(DateTime value)
        {
            if( !HasTimeZone ) return value.ToLocalTime();

            return CoreGlobals.ConvertTimeFromUtc(value, TimeZoneInfo);
        }

        #endregion

        #region Daylight Methods..................................................................

        /// <summary>
        /// Returns null when there is no time zone or the zone has no daylight saving; the changes
        /// come from the zone's rules for the given year.
        /// </summary>
        public System.Globalization.DaylightTime GetDaylightTime(int year)
        {
            if( !IsDaylight ) return null;
            return TimeZoneInfo.GetDaylightChanges(year);
        }

        #endregion

        #region Holiday Methods...................................................................

        public DateTime[] GetHolidays()
        {
            return GetHolidays(HolidayRuleOption.None);
        }
        
        /// <summary>
        /// Holiday dates need a valid holiday calendar and a fixed range; relative or open-ended
        /// ranges return an empty array. The rules are evaluated over the original (unaligned)
        /// from/to text, parsed on each call.
        /// </summary>
        public DateTime[] GetHolidays(HolidayRuleOption options)
        {
            if( !_HolidayCalendar.IsValid || IsRelative || IsOpenEnded ) return new DateTime[] { };

            // The calendar's algorithm text is split into rules using ';' as separator.
            HolidayRules rules = new HolidayRules(_HolidayCalendar.Algorithm, ";");
            
            return rules.GetRuleDates(OriginalFromDate, OriginalToDate, options);
        }
        
        public SortedDictionary<DateTime, string> GetHolidayList()
        {
            return GetHolidayList(HolidayRuleOption.None);
        }
        
        public SortedDictionary<DateTime, string> GetHolidayList(HolidayRuleOption options)
        {
            if( !_HolidayCalendar.IsValid || IsRelative || IsOpenEnded ) return new SortedDictionary<DateTime, string>();

            HolidayRules rules = new HolidayRules(_HolidayCalendar.Algorithm, ";");
            
            return rules.GetHolidayList(OriginalFromDate, OriginalToDate, options);
        }
        
        /// <summary>
        /// Returns an empty rule set rather than null when there is no valid holiday calendar.
        /// </summary>
        public HolidayRules GetHolidayRules()
        {
            return !_HolidayCalendar.IsValid ? new HolidayRules() : new HolidayRules(_HolidayCalendar.Algorithm, ";");
        }
        
        [XmlIgnore]
        public bool HasHolidayCalendar
        {
            get { return _HolidayCalendar.IsValid; }
        }
        
        [XmlIgnore]
        public CalendarInfo HolidayCalendar
        {
            get { return _HolidayCalendar; }
        }

        #endregion

        #region Calendar Methods..................................................................
        
        [XmlIgnore]
        public int Interval
        {
            get { return _Interval; }
        }
        
        /// <summary>
        /// Checks the weekday against the working-day pattern; that pattern is only taken from the
        /// URI for business frequencies and otherwise stays at its default.
        /// </summary>
        public bool IsWorkingDay(DayOfWeek weekday)
        {
            return SeriesIndexer.IsWorkingDay(weekday, _Pattern);
        }
        
        public DayOfWeek[] GetWorkingDays()
        {
            return SeriesIndexer.GetWorkingDays(_Pattern).ToArray();
        }
        
        public string[] GetWorkingDayNames(bool abbreviate = false)
        {
            return SeriesIndexer.GetWorkingDayNames(_Pattern, abbreviate).ToArray();
        }
        
        [XmlIgnore]
        public string Pattern
        {
            get { return _Pattern; }
        }
        
        [XmlIgnore]
        public int OffsetInterval
        {
            get { return _OffsetInterval; }
        }
        
        [XmlIgnore]
        public string Offset
        {
            get { return _Offset; }
        }
        
        [XmlIgnore]
        public FrequencyMethod OffsetMethod
        {
            get { return _OffsetMethod; }
        }

        #endregion

        #region OriginalTo Properties.............................................................
        
        /// <summary>
        /// Parsed from the original text on every read, not cached, and without the forward
        /// alignment InitTo applies to ToDate.
        /// </summary>
        [XmlIgnore]
        public DateTime OriginalToDate
        {
            get { return SeriesIndexer.ParseToDate(this, _OrgTo); }
        }
        
        [XmlIgnore]
        public string OriginalTo
        {
            get { return _OrgTo; }
        }
        
        [XmlIgnore]
        internal DateTime UtcOriginalToDate
        {
            // Converted with this range's time zone, or with local time when it has none.
            get { return ConvertTimeToUtc(OriginalToDate); }
        }

        #endregion

        #region OriginalFrom Properties...........................................................
        
        /// <summary>
        /// Parsed from the original text on every read, without the backward alignment InitFrom
        /// applies to FromDate.
        /// </summary>
        [XmlIgnore]
        public DateTime OriginalFromDate
        {
            get { return SeriesIndexer.ParseFromDate(this, _OrgFrom); }
        }
        
        [XmlIgnore]
        public string OriginalFrom
        {
            get { return _OrgFrom; }
        }
        
        [XmlIgnore]
        internal DateTime UtcOriginalFromDate
        {
            get { return ConvertTimeToUtc(OriginalFromDate); }
        }

        #endregion

        #region To Properties......................................................................
        
        /// <summary>
        /// The four Is... tests below classify the original to-text and are always false for vector
        /// ranges.
        /// </summary>
        [XmlIgnore]
        public bool IsToEmpty
        {
            get { return _Kind == RangeKind.Series ? String.IsNullOrWhiteSpace(_OrgTo) : false; }
        }
        
        [XmlIgnore]
        public bool IsToPreset
        {
            get { return _Kind == RangeKind.Series ? SeriesIndexer.IsPreset(_OrgTo) : false; }
        }
        
        [XmlIgnore]
        public bool IsToRelative
        {
            get { return _Kind == RangeKind.Series ? SeriesIndexer.IsRelative(_OrgTo) : false; }
        }
        
        [XmlIgnore]
        public bool IsToOpenEnded
        {
            get { return _Kind == RangeKind.Series ? SeriesIndexer.IsOpenEnded(_OrgTo) : false; }
        }
        
        /// <summary>
        /// True unless the parsed end is DateTime.MinValue or MaxValue; the Has checks are made on
        /// the parsed field, not on the text.
        /// </summary>
        [XmlIgnore]
        public bool HasToDate
        {
            get { return !_ToDate.IsMinOrMax(); }
        }
        
        [XmlIgnore]
        internal DateTime UtcToDate
        {
            get { return ConvertTimeToUtc(ToDate); }
        }
        
        [XmlIgnore]
        public DateTime ToDate
        {
            get { return _ToDate; }

            // Replaces the original text with the formatted date, so any relative or preset
            // expression is lost; InitTo then aligns the value forward, clamps it to FromDate and
            // rewrites fragment 3.
            set
            { 
                if( IsReadOnly ) return;
                if( _Kind != RangeKind.Series ) return;

                _OrgTo  = GetDateTimeString(value);
                _ToDate = value;

                InitTo();
            }
        }

        #endregion

        #region From Properties....................................................................
        
        [XmlIgnore]
        public bool IsFromEmpty
        {
            get { return _Kind == RangeKind.Series ? String.IsNullOrWhiteSpace(_OrgFrom) : false; }
        }
        
        [XmlIgnore]
        public bool IsFromPreset
        {
            get { return _Kind == RangeKind.Series ? SeriesIndexer.IsPreset(_OrgFrom) : false; }
        }
        
        [XmlIgnore]
        public bool IsFromRelative
        {
            get { return _Kind == RangeKind.Series ? SeriesIndexer.IsRelative(_OrgFrom) : false; }
        }
        
        [XmlIgnore]
        public bool IsFromOpenEnded
        {
            get { return _Kind == RangeKind.Series ? SeriesIndexer.IsOpenEnded(_OrgFrom) : false; }
        }
        
        [XmlIgnore]
        public bool HasFromDate
        {
            get { return !_FromDate.IsMinOrMax(); }
        }
        
        [XmlIgnore]
        internal DateTime UtcFromDate
        {
            get { return ConvertTimeToUtc(FromDate); }
        }
        
        [XmlIgnore]
        public DateTime FromDate
        {
            get { return _FromDate; }

            // Replaces the original text with the formatted date and realigns it backwards; ToDate
            // is not re-clamped here, so a later FromDate can end up after ToDate.
            set
            { 
                if( IsReadOnly ) return;
                if( _Kind != RangeKind.Series ) return;

                _OrgFrom   = GetDateTimeString(value);
                _FromDate  = value;

                InitFrom();
            }
        }

        #endregion

        #region Range Properties...................................................................

        [XmlIgnore]
        public RangeMethod RangeMethod
        {
            // For series the method is derived from the original from/to text, not the parsed
            // dates; any other kind reports OpenEnded.
            get 
            {
                switch( _Kind )
                {
                    case RangeKind.Series : return SeriesIndexer.GetRange(_OrgFrom, _OrgTo);
                    case RangeKind.Vector : return VectorIndexer.GetRange(Start, End);
                    default               : return RangeMethod.OpenEnded;
                }
            }

            // Only series ranges react: the method is turned into from/to text and assigned
            // through From and To, so parsing and alignment run as for typed text.
            set 
            {
                if( IsReadOnly ) return;

                if( _Kind == RangeKind.Series )
                {
                    string fromDate, toDate;

                    SeriesIndexer.GetRange(value, out fromDate, out toDate);

                    From = fromDate;
                    To   = toDate;
                }
            }
        }
        
        [XmlIgnore]
        public ScaleMethod ScaleMethod
        {
            get { return _ScaleMethod; }

            // Converted to its string form and routed through Scale so that fragment 1 and the
            // cached method stay consistent; FrequencyMethod below does the same through
            // Frequency.
            set
            { 
                if( IsReadOnly ) return;

                if( _Kind == RangeKind.Series )
                {
                    Scale = GetScale(value); 
                }
            }
        }

        
        [XmlIgnore]
        public FrequencyMethod FrequencyMethod
        {
            get { return _FrequencyMethod; }

            set
            {
                if( IsReadOnly ) return;

                if( _Kind == RangeKind.Series )
                {
                    Frequency = GetFrequency(value); 
                }
            }
        }

        #endregion

        #region TimeZone Properties................................................................
        
        [XmlIgnore]
        public bool IsDaylight 
        {
            // False for vector ranges and for series without a TZ parameter, because HasTimeZone
            // is checked first.
            get { return HasTimeZone && TimeZoneInfo.SupportsDaylightSavingTime; }
        }
        
        [XmlIgnore]
        public TimeZoneInfo TimeZoneInfo 
        {
            // The cache is rebuilt when it is empty, when no TZ is set but the cached zone is not
            // the machine's local zone, or when the TZ code differs (case-insensitively) from the
            // code of the cached zone's id; otherwise the same instance is returned.
            get 
            {
                if( _TimeZoneInfo == null || 
                    ((String.IsNullOrEmpty(TimeZone) && String.Compare(TimeZoneInfo.Local.Id, _TimeZoneInfo.Id, StringComparison.OrdinalIgnoreCase) != 0) || 
                     (!String.IsNullOrEmpty(TimeZone) && String.Compare(TimeZone, ObteTo.Gdm.Base.TimeZone.GetCode(_TimeZoneInfo.Id), StringComparison.OrdinalIgnoreCase) != 0)) )
                {
                    _TimeZoneInfo = ObteTo.Gdm.Base.TimeZone.GetTimeZoneInfo(TimeZone);
                }

                return _TimeZoneInfo; 
            }
        }
        
        [XmlIgnore]
        public bool HasTimeZone 
        { 
            // A TZ parameter made only of whitespace counts as no time zone.
            get { return _Kind == RangeKind.Series ? !String.IsNullOrEmpty(Strings.Trim(TimeZone)) : false; } 
        }
        
        [XmlIgnore]
        public string TimeZone 
        { 
            get { return GetParameter(RANGE_TIMEZONE); } 

            set 
            { 
                if( IsReadOnly )                return;
                if( _Kind != RangeKind.Series ) return;

                // The cached zone is dropped before the parameter changes so the next TimeZoneInfo
                // read resolves the new code.
                _TimeZoneInfo = null;
                SetParameter(RANGE_TIMEZONE, value); 
            } 
        }

        #endregion

        #region Public Properties..................................................................
        
        [XmlIgnore]
        public string To
        {
            get { return GetFragment(3); }

            // The trimmed text goes into fragment 3 and the untrimmed text into _OrgTo; the parsed
            // value then passes through InitTo, which may overwrite fragment 3 with the aligned
            // date string, so To can differ from OriginalTo.
            set
            {
                if( IsReadOnly )                return;
                if( _Kind != RangeKind.Series ) return;

                SetFragment(3, Strings.Trim(value));
                
                _OrgTo  = value;
                _ToDate = SeriesIndexer.ParseToDate(this, GetFragment(3));
                
                InitTo();
            }
        }

        [XmlIgnore]
        public string From
        {
            get { return GetFragment(2); }

            // Same flow as To, for fragment 2 and InitFrom.
            set
            {
                if( IsReadOnly )                return;
                if( _Kind != RangeKind.Series ) return;

                SetFragment(2, Strings.Trim(value));

                _OrgFrom  = value;
                _FromDate = SeriesIndexer.ParseFromDate(this, GetFragment(2));
                
                InitFrom();
            }
        }

        [XmlIgnore]
        public string Scale
        {
            get { return GetFragment(1); }

            set
            {
                if( IsReadOnly )                return;
                if( _Kind != RangeKind.Series ) return;

                SetFragment(1, Strings.Trim(value));

                // The cached scale method is re-derived from the stored, trimmed fragment.
                _ScaleMethod = GetScale(GetFragment(1));
            }
        }

        [XmlIgnore]
        public string Frequency
        {
            get { return GetFragment(0); }

            set
            {
                if( IsReadOnly )                return;
                if( _Kind != RangeKind.Series ) return;

                SetFragment(0, Strings.Trim(value));
                
                // Changing the frequency re-derives interval, offset, working-day pattern and
                // calendars, then realigns the existing dates.
                InitFrequency();
            }
        }

        #endregion

        #region Series Properties..................................................................

        [XmlIgnore]
        public bool IsDefaultRange
        {
            get
            {
                switch( _Kind )
                {
                    // Both kinds use the same test; for vectors the frequency part reduces to
                    // Start and End being "default".
                    case RangeKind.Series : return IsDefault && IsDefaultScale && IsOpenEnded;
                    case RangeKind.Vector : return IsDefault && IsDefaultScale && IsOpenEnded;
                    default               : return false;
                }
            }
        }

        [XmlIgnore]
        public bool IsDefaultScale
        {
            get
            {
                switch( _Kind )
                {
                    case RangeKind.Series : return ScaleMethod == ScaleMethod.Default;
                    case RangeKind.Vector : return ScaleMethod == ScaleMethod.Default;
                    default               : return false;
                }
            }
        }

        [XmlIgnore]
        public bool IsDefault
        {
            get
            {
                switch( _Kind )
                {
                    case RangeKind.Series : return FrequencyMethod == FrequencyMethod.Default;
                    // Vector ranges have no frequency, so "default" here means both bound
                    // fragments read "default", compared case-insensitively.
                    case RangeKind.Vector : return String.Compare(Start, METHOD_DEF, StringComparison.OrdinalIgnoreCase) == 0 && String.Compare(End, METHOD_DEF, StringComparison.OrdinalIgnoreCase) == 0;
                    default               : return false;
                }
            }
        }

        [XmlIgnore]
        public bool IsDefaultOffset
        {
            get
            {
                switch( _Kind )
                {
                    case RangeKind.Series : return OffsetMethod == FrequencyMethod.Default;
                    // Vector ranges have no offset and always count as default here.
                    case RangeKind.Vector : return true;
                    default               : return false;
                }
            }
        }

        [XmlIgnore]
        public bool IsPreset
        {   
            get
            { 
                switch( _Kind )
                {
                    case RangeKind.Series : return RangeMethod == RangeMethod.Preset;
                    case RangeKind.Vector : return RangeMethod == RangeMethod.Preset;
                    default               : return false;
                }
            }
        }
        
        [XmlIgnore]
        public bool IsRelative
        {   
                get
                { 
                    switch( _Kind )
                    {
                        case RangeKind.Series : return RangeMethod == RangeMethod.Relative;
                        case RangeKind.Vector : return RangeMethod == RangeMethod.Relative;
                        default               : return false;
                    }
                }
        }
        
        [XmlIgnore]
        public bool IsOpenEnded
        {   
                get
                { 
                    switch( _Kind )
                    {
                        case RangeKind.Series : return RangeMethod == RangeMethod.OpenEnded;
                        case RangeKind.Vector : return RangeMethod == RangeMethod.OpenEnded;
                        default               : return false;
                    }
                }
        }

        [XmlIgnore]
        public bool IsSparse
        {   get { return (!String.IsNullOrEmpty(Frequency)) ? Frequency.StartsWith("Q:", StringComparison.OrdinalIgnoreCase) : false; }
        }

        [XmlIgnore]
        public bool IsRollover
        {   get { return _BaseType == CalendarBaseType.Rollover; }
        }

        [XmlIgnore]
        public bool IsStandard
        {   get { return _BaseType == CalendarBaseType.Standard; }
        }

        [XmlIgnore]
        public bool IsHoliday
        {   get { return _BaseType == CalendarBaseType.Holiday; }
        }

        /// <summary>
        /// True for both standard and holiday base types; rollover and None are excluded.
        /// </summary>
        [XmlIgnore]
        public bool IsQuoting
        {   get { return _BaseType == CalendarBaseType.Standard || _BaseType == CalendarBaseType.Holiday; }
        }
        
        [XmlIgnore]
        public bool IsIntraday
        {   
            // Only hourly, minutely and secondly frequencies count as intraday; Align uses this to
            // choose the end-of-day time.
            get { return FrequencyMethod == FrequencyMethod.Hourly || FrequencyMethod == FrequencyMethod.Minutely || FrequencyMethod == FrequencyMethod.Secondly; }
        }

        [XmlIgnore]
        public bool IsIntradayOffset
        {
            // An intraday offset method or a time part detected in the range by SeriesIndexer both
            // make the offset intraday.
            get { return OffsetMethod == FrequencyMethod.Hourly || OffsetMethod == FrequencyMethod.Minutely || OffsetMethod == FrequencyMethod.Secondly || SeriesIndexer.HasTimePart(this); }
        }

        [XmlIgnore]
        public CalendarBaseType BaseType
        { get { return _BaseType; }
        }

        [XmlIgnore]
        public CalendarBaseType OffsetType
        { get { return _OffsetType; }
        }

        /// <summary>
        /// For series the decision is left to SeriesIndexer; vectors always qualify. InitFrom and
        /// InitTo only align dates when this is true. HasIndexes below uses the same test.
        /// </summary>
        public bool CanHandle
        {   
            get
            { 
                switch( _Kind )
                {
                    case RangeKind.Series : return SeriesIndexer.CanHandle(this);
                    case RangeKind.Vector : return true;
                    default               : return false;
                }
            }
        }

        public bool HasIndexes
        {
            get
            { 
                switch( _Kind )
                {
                    case RangeKind.Series : return SeriesIndexer.CanHandle(this);
                    case RangeKind.Vector : return true;
                    default               : return false;
                }
            }
        }

        #endregion

        #region Vector Properties..................................................................

        [XmlIgnore]
        public bool IsEndRelative
        {   
                get
                { 
                    return _Kind == RangeKind.Vector ? VectorIndexer.IsRelative(End) : false;
                }
        }
        
        [XmlIgnore]
        public bool IsEndOpenEnded
        {   
                get
                { 
                    return _Kind == RangeKind.Vector ? VectorIndexer.IsOpenEnded(End) : false;
                }
        }
        
        [XmlIgnore]
        public bool HasEndValue
        {   
            // Vector values of 0 mean "default", so only positive values count as set;
            // HasStartValue below follows the same rule.
            get { return _EndValue > 0; }
        }
        
        [XmlIgnore]
        public int EndValue
        {   
            get { return _EndValue; }

            // Negative input is made positive and written back as text; 0 turns into the "default"
            // token with a value of 0. E.g. -7 stores 7 and fragment "7"; 0 stores 0 and fragment
            // "default". StartValue below works the same way.
            set
            {
                if( IsReadOnly )                  return;
                if( _Kind != RangeKind.Vector )   return;

                _EndValue = Math.Abs(value);

                SetFragment(UF_END, _EndValue.ToString());
                  
                if( _EndValue < 1 ) 
                {
                    _EndValue = 0;
                    SetFragment(UF_END, METHOD_DEF);
                }
            }
        }
        
        [XmlIgnore]
        public bool IsStartRelative
        {   
                get
                { 
                    return _Kind == RangeKind.Vector ? VectorIndexer.IsRelative(Start) : false;
                }
        }
        
        [XmlIgnore]
        public bool IsStartOpenEnded
        {   
                get
                { 
                    return _Kind == RangeKind.Vector ? VectorIndexer.IsOpenEnded(this.Start) : false;
                }
        }
        
        [XmlIgnore]
        public bool HasStartValue
        {   
            get { return _StartValue > 0; }
        }
        
        [XmlIgnore]
        public int StartValue
        {   
            get { return _StartValue; }

            set
            {
                if( IsReadOnly )                  return;
                if( _Kind != RangeKind.Vector )   return;

                _StartValue = Math.Abs(value);

                SetFragment(UF_START, _StartValue.ToString());
                    
                if( _StartValue < 1 ) 
                {
                    _StartValue = 0;

                    SetFragment(UF_START, METHOD_DEF);
                }
            }
        }
        
        [XmlIgnore]
        public int StepValue
        {   
            get { return _StepValue; }

            // Step is kept at 1 or more: 0, 1 and -1 all give 1 and clear the fragment so no
            // explicit step is written; -3 gives 3 with fragment "3".
            set
            {
                if( IsReadOnly )                  return;
                if( _Kind != RangeKind.Vector )   return;

                _StepValue = Math.Abs(value);

                SetFragment(UF_STEP, _StepValue.ToString());
                
                if( _StepValue <= 1 ) 
                {
                    _StepValue = 1;

                    SetFragment(UF_STEP, null);
                }
            }
        }

        [XmlIgnore]
        public string Step
        {   
            get { return GetFragment(UF_STEP); }

            set
            { 
                if( IsReadOnly )                  return;
                if( _Kind != RangeKind.Vector )   return;

                // The raw text is written first and then replaced by the normalised number through
                // StepValue; text that does not start with a number yields 0 via Conversion.Val
                // and so a step of 1. End and Start below behave the same way, with 0 becoming
                // "default".
                SetFragment(UF_STEP, value); 

                StepValue = Convert.ToInt32(Conversion.Val(value));
            }
        }

        [XmlIgnore]
        public string End
        {   
            get { return GetFragment(UF_END); }

            set
            { 
                if( IsReadOnly )                  return;
                if( _Kind != RangeKind.Vector )   return;

                SetFragment(UF_END, value); 

                // Conversion.Val reads the leading number, so "12abc" gives 12 and "default" gives
                // 0, which EndValue turns back into "default".
                EndValue = Convert.ToInt32(Conversion.Val(value));
            }
        }

        [XmlIgnore]
        public string Start
        {   
            get { return GetFragment(UF_START); }

            set
            { 
                if( IsReadOnly )                  return;
                if( _Kind != RangeKind.Vector )   return;

                SetFragment(UF_START, value); 

                StartValue = Convert.ToInt32(Conversion.Val(value));
            }
        }

        [XmlIgnore]
        public RangeKind Kind 
        {   get { return _Kind; }
        }

        #endregion

        #region Internal Methods........

        /// <summary>
        /// Falls back to the other end when only one is set, and to the given default converted to
        /// UTC when neither is; GetUtcToDate mirrors this. E.g. with only ToDate set, both return
        /// UtcToDate.
        /// </summary>
        protected internal DateTime GetUtcFromDate(DateTime @default = new DateTime())
        {
            if( !HasFromDate )
            {
                return HasToDate ? UtcToDate : ConvertTimeToUtc(@default);
            }

            return UtcFromDate;
        }

        protected internal DateTime GetUtcToDate(DateTime @default = new DateTime())
        {
            if( !HasToDate )
            {
                return HasFromDate ? UtcFromDate : ConvertTimeToUtc(@default);
            }

            return UtcToDate;
        }

        /// <summary>
        /// Same fallback as the UTC variants but in the range's own time, and the default is
        /// returned unconverted.
        /// </summary>
        protected internal DateTime GetFromDate(DateTime @default = new DateTime())
        {
            if( !HasFromDate )
            {
                return HasToDate ? ToDate : @default;
            }

            return FromDate;
        }

        protected internal DateTime GetToDate(DateTime @default = new DateTime())
        {
            if( !HasToDate )
            {
                return HasFromDate ? FromDate : @default;
            }

            return ToDate;
        }

        #endregion

        #region Static Methods.....................................................................

        public static string GetTimeZone(string uri)
        {
            return GetParameter(uri, RANGE_TIMEZONE);
        }

        public static RangeUri GetRangeUri(int startValue, int endValue)
        {
            return new RangeUri(startValue, endValue);
        }

        /// <summary>
        /// Builds a series with default frequency and scale; a MinValue or MaxValue end becomes
        /// "min" or "max" through SetUri.
        /// </summary>
        public static RangeUri GetRangeUri(DateTime fromDate, DateTime toDate)
        {
            return new RangeUri(FrequencyMethod.Default, ScaleMethod.Default, fromDate, toDate);
        }

        public static string GetSparseRange(IEnumerable<DateTime> indexes)
        {
            return GetSparseRange(indexes, new RangeUri(RangeKind.Series));
        }

        /// <summary>
        /// Spans the earliest to the latest given date; Enumerable.Min and Max throw on an empty
        /// sequence, so at least one date is needed.
        /// </summary>
        public static string GetSparseRange(IEnumerable<DateTime> indexes, RangeUri range)
        {
            DateTime[] values = indexes.AsArray();

            return GetSparseRange(values.Min(), values.Max(), range);
        }

        public static string GetSparseRange(DateTime min, DateTime max)
        {
            return GetSparseRange(min, max, new RangeUri(RangeKind.Series));
        }

        public static string GetSparseRange(DateTime min, DateTime max, RangeUri range)
        {
            // A default frequency is replaced with "Q:1" so the result is a sparse range;
            // otherwise the given frequency and scale are kept.
            return new RangeUri(range.FrequencyMethod == FrequencyMethod.Default ? "Q:1" : range.Frequency, range.Scale, min, max).GetUri();
        }

        public static string GetRange(RangeMethod method)
        {
            return SeriesIndexer.GetRange(method);
        }

        public static string GetRelativeRange(RangeMethod method)
        {
            return RelativeRules.GetRange(method);
        }
        
        public static string GetScale(ScaleMethod method)
        {
            return SeriesIndexer.GetScale(method);
        }

        /// <summary>
        /// Accepts either a bare scale token or a whole range URI, in which case fragment 1 is
        /// read; GetFrequency below does the same with fragment 0.
        /// </summary>
        public static ScaleMethod GetScale(string scale)
        {
            return SeriesIndexer.GetScale(IsRangeUri(scale) ? GetFragment(scale, UF_SCALE) : scale);
        }

        public static string GetFrequency(FrequencyMethod method)
        {
            return SeriesIndexer.GetFrequency(method);
        }

        public static FrequencyMethod GetFrequency(string frequency)
        {
            return SeriesIndexer.GetFrequency(IsRangeUri(frequency) ? GetFragment(frequency, UF_FREQUENCY) : frequency);
        }

        public static bool IsRangeUri(string uri)
        {
            return UriBase.IsUri(uri, "range");
        }

        #endregion

        #region Init Methods.......................................................................
        
        private void InitRange()
        {
            // From must be settled before To because InitTo clamps ToDate to FromDate.
            InitFrom();
            InitTo();
        }
        
        private void InitFrom()
        {
            // Missing bounds stay missing; a set bound is moved back to its period start when the
            // indexer can handle this frequency, and fragment 2 gets the resulting date string.
            if( _FromDate.IsMinOrMax() ) return;

            if( CanHandle ) _FromDate = SeriesIndexer.AlignBack(_FromDate, this);

            SetFragment(UF_FROM, GetDateTimeString(_FromDate));
        }
        
        private void InitTo()
        {
            // A preset from-text can describe a whole span, so when no to-date was given it is
            // derived from the same text.
            if( _ToDate.IsMinOrMax() && IsFromPreset )
                _ToDate = SeriesIndexer.ParseToDate(this, _OrgFrom);
                
            if( _ToDate.IsMinOrMax() ) return;

            if( CanHandle ) _ToDate = SeriesIndexer.AlignForward(_ToDate, this);
            
            // The end is clamped so that it never precedes the start; a missing start (MinValue)
            // leaves it unchanged.
            if( _ToDate < _FromDate ) _ToDate = _FromDate;

            SetFragment(UF_TO, GetDateTimeString(_ToDate));
        }

        /// <summary>
        /// Classifies the base calendar from the first frequency item and the offset calendar from
        /// the second: a known calendar supplies its type, otherwise a leading "H" means Holiday,
        /// "R" Rollover and anything else Standard. With a single item the offset type is Standard;
        /// with no items both stay None.
        /// </summary>
        private void InitBaseType(string[] parts)
        {
            _BaseType = CalendarBaseType.None;
            _OffsetType = CalendarBaseType.None;
            
            if( parts == null || parts.Length == 0 ) 
                return;

            _BaseType = CalendarInfo.GetCalendar(parts[0]).BaseType;
            
            if( _BaseType == CalendarBaseType.None ) 
            {
                if( parts[0].StartsWith("H", StringComparison.OrdinalIgnoreCase) )
                    _BaseType = CalendarBaseType.Holiday;
                else if( parts[0].StartsWith("R", StringComparison.OrdinalIgnoreCase) )
                    _BaseType = CalendarBaseType.Rollover;
                else
                    _BaseType = CalendarBaseType.Standard;
            }

            if( parts.Length > 1 )
            {
                _OffsetType = CalendarInfo.GetCalendar(parts[1]).BaseType;

                if( _OffsetType != CalendarBaseType.None ) 
                    return;

                if( parts[1].StartsWith("H", StringComparison.OrdinalIgnoreCase) )
                    _OffsetType = CalendarBaseType.Holiday;
                else if( parts[1].StartsWith("R", StringComparison.OrdinalIgnoreCase) )
                    _OffsetType = CalendarBaseType.Rollover;
                else
                    _OffsetType = CalendarBaseType.Standard;
            }
            else
            {
                _OffsetType = CalendarBaseType.Standard;
            }
        }

        /// <summary>
        /// Re-derives every frequency-related field from fragment 0, which is a comma-separated
        /// list whose first item is the base frequency (optionally "code:interval"), second the
        /// offset and third a pattern for business frequencies. All fields are reset first so
        /// nothing from a previous frequency survives.
        /// </summary>
        private void InitFrequency()
        {
            _Interval              = 1;
            _FrequencyMethod       = GetFrequency(GetFragment(UF_FREQUENCY));
            _Offset                = String.Empty;
            _OffsetInterval        = 0;
            _OffsetMethod          = FrequencyMethod.Default;
            _Pattern               = "FTTTTTF";
            _HolidayCalendar       = new CalendarInfo();
            _BaseType              = CalendarBaseType.None;
            _OffsetType            = CalendarBaseType.None;

            // InitBaseType receives these items; the branches below may rewrite the list so that
            // items[0] is the base frequency and items[1] the offset.
            string[] items = Strings.Split(GetFragment(UF_FREQUENCY), ",");
            
            InitBaseType(items);

            int pos;

            if( _BaseType == CalendarBaseType.Holiday )
            {
                pos = Strings.InStr(items[0], ":");

                // The calendar code is the first item's text before its colon, or the whole
                // trimmed item when there is no colon.
                _HolidayCalendar.Code = pos == 0 ? Strings.Trim(items[0]) : Strings.Mid(Strings.Trim(items[0]), 1, pos - 1);
                _HolidayCalendar.Name = CalendarInfo.GetCalendar(CalendarBaseType.Holiday, _HolidayCalendar.Code).Name;

                // With four or more items, item 3 is taken as the holiday algorithm and removed,
                // and the calendar item at the front is dropped, so the remaining items shift down
                // into base/offset positions.
                if( items.Length > 3 )
                {
                    _HolidayCalendar.Algorithm = Strings.Trim(items[3]);
                    
                    string[] swap = new string [items.Length - 1];
                    
                    swap[0] = items[1];
                    swap[1] = items[2];
                    
                    if( items.Length > 4 )
                        Array.ConstrainedCopy(items, 4, swap, 2, items.Length - 4);
                    
                    items = swap;
                }
                else
                {
                    // With three or fewer items the algorithm comes from the registered calendar;
                    // the calendar item is dropped, and when it was the only item a fixed
                    // base/offset pair is used instead.
                    _HolidayCalendar.Algorithm = CalendarInfo.GetAlgorithm(CalendarBaseType.Holiday, _HolidayCalendar.Code);

                    if( items.Length > 1 )
                    {
                        string[] swap = new string [items.Length - 1];
                        
                        Array.ConstrainedCopy(items, 1, swap, 0, swap.Length);

                        items = swap;
                    }
                    else
                    {
                        items = new string[] { "DB:1", "D:0" };
                    }
                }
            }
            else if( items[0].StartsWith("SHPK", StringComparison.OrdinalIgnoreCase) )
            {
                // The "PK" variants are rewritten to their plain prefix, keeping an offset if one
                // was given and otherwise defaulting to an interval of 1; SMPK below is handled
                // the same way.
                items = items.Length > 1 ? new string[] { items[0].Replace("SHPK", "SH"), items[1] } : new string[] { "SH:1" };
            }
            else if( items[0].StartsWith("SMPK", StringComparison.OrdinalIgnoreCase) )
            {
                items = items.Length > 1 ? new string[] { items[0].Replace("SMPK", "SM"), items[1] } : new string[] { "SM:1" };
            }
            else if( _BaseType == CalendarBaseType.Rollover && _OffsetType == CalendarBaseType.Holiday )
            {
                // A rollover base with a holiday offset takes its holiday calendar from the offset
                // item.
                _HolidayCalendar = CalendarInfo.GetCalendar(CalendarBaseType.Holiday, items[1]);
            }
            else if( CalendarInfo.HasCalendar(CalendarBaseType.Standard, items[0]) )
            {
                // A named standard calendar is expanded into its stored algorithm, and the
                // frequency method is re-read from that algorithm's first item.
                items = Strings.Split(CalendarInfo.GetAlgorithm(CalendarBaseType.Standard, items[0]), ",");
                _FrequencyMethod = GetFrequency(items[0]);
            }

            // Strings.InStr is 1-based and returns 0 when there is no colon; for "M:3" it returns
            // 2, so Mid from position 3 yields "3".
            pos = Strings.InStr(items[0], ":");

            if( pos > 0 )
            {
                _Interval = Convert.ToInt32(Conversion.Val(Strings.Mid(items[0], pos + 1)));
                // A zero or unreadable interval such as "M:0" is raised to 1.
                if( _Interval < 1 ) _Interval = 1; 
            }

            if( items.Length > 1 && !String.IsNullOrEmpty(Strings.Trim(items[1])) )
            {
                _Offset = Strings.Trim(items[1]);
                
                _OffsetMethod = GetFrequency(_Offset);

                pos = Strings.InStr(_Offset, ":");

                if( pos > 0 ) _OffsetInterval = Convert.ToInt32(Conversion.Val(Strings.Mid(_Offset, pos + 1)));
            }

            // A business pattern may carry a "label:" prefix, which is stripped; a short pattern
            // is padded with 'F' to seven characters, e.g. "TTTTT" becomes "TTTTTFF".
            if( _FrequencyMethod == FrequencyMethod.Business && items.Length > 2 && !String.IsNullOrEmpty(Strings.Trim(items[2])) )
            {
                _Pattern = Strings.Trim(items[2]);
                
                pos = Strings.InStr(_Pattern, ":");

                if( pos > 0 ) _Pattern = Strings.Trim(Strings.Mid(_Pattern, pos + 1));

                if( Strings.Len(_Pattern) < 7 )
                {
                    _Pattern += new String(Strings.Chr(Strings.Asc("F")), 7 - Strings.Len(_Pattern));
                }
            }

            // Dates are realigned last because alignment depends on the frequency just derived.
            InitRange();
        }

        #endregion

        #region IEntity Members....................................................................

        public string GetOriginalUri()
        {
            return GetOriginalUri(true);
        }
        
        /// <summary>
        /// For series the URI is rebuilt from the original from/to text, not the aligned fragments;
        /// each segment is written only if the one before it is, so an empty scale drops the dates
        /// too. Vector ranges use the normal URI.
        /// </summary>
        public string GetOriginalUri(bool includeParameters)
        {
            Validate();

            string uri = Prefix;

            switch( _Kind )
            {
                case RangeKind.Series :

                    uri += GetFragment(0);

                    if( !String.IsNullOrEmpty(Strings.Trim(GetFragment(1))) )
                    {
                        uri += "/" + GetFragment(1);

                        // The to-text is appended only after a from-text, since a to-segment
                        // cannot stand alone in the path.
                        if( !String.IsNullOrEmpty(_OrgFrom) )
                        {
                            uri += "/" + _OrgFrom;

                            if( !String.IsNullOrEmpty(_OrgTo) )
                            {
                                uri += "/" + _OrgTo;
                            }
                        }
                    }

                    if( includeParameters && HasParameters() )
                    {
                        uri += "?" + GetParameters();
                    }
                    
                    break;

                case RangeKind.Vector : uri = GetUri(includeParameters); break;
            }

            return uri;
        }

        public override bool IsValid
        {
            get
            { 
                Validate();
                
                switch( _Kind )
                {
                    // A series needs non-blank frequency and scale fragments and a vector
                    // non-blank start and end; any other kind is invalid.
                    case RangeKind.Series : return !String.IsNullOrWhiteSpace(Frequency) && !String.IsNullOrWhiteSpace(Scale);
                    case RangeKind.Vector : return !String.IsNullOrWhiteSpace(Start)     && !String.IsNullOrWhiteSpace(End);
                    default               : return false;
                }
            }
        }

        /// <summary>
        /// Switching kind clears the URI, so the new kind starts from its own defaults.
        /// </summary>
        public void SetKind(RangeKind kind)
        {
            if( !IsReadOnly )
            { 
                SetUri(String.Empty, kind);
            }
        }

        /// <summary>
        /// After the base class splits the text, each fragment is reassigned through its property
        /// so that parsing, trimming and alignment run; Frequency goes first so that From and To
        /// are parsed against the new frequency, and the TZ parameter is assigned last.
        /// </summary>
        public override void SetUri(string uri)
        {
            if( IsReadOnly ) return;

            base.SetUri(uri);

            switch( Kind )
            {
                case RangeKind.Series :
                    
                    Frequency      = GetFragment(0);
                    Scale          = GetFragment(1);
                    From           = GetFragment(2);
                    To             = GetFragment(3);
                    TimeZone       = GetParameter(RANGE_TIMEZONE);

                    break;

                case RangeKind.Vector : 
                    
                    Start = GetFragment(0);
                    End   = GetFragment(1);
                    Step  = GetFragment(2);
                    
                    break;
            }
        }
        
        /// <summary>
        /// Series ignore the Start/End writes and vectors ignore the From/To writes, so only the
        /// bounds of the current kind are cleared.
        /// </summary>
        public void ResetRange()
        {
            if( IsReadOnly ) return;

            From  = null;
            To    = null;
            Start = METHOD_DEF;
            End   = METHOD_DEF;
        }

        /// <summary>
        /// Restores the default fragments for the current kind and drops the cached time zone.
        /// </summary>
        public override void Reset()
        {
            if( IsReadOnly ) return;

            base.Reset();

            switch( Kind )
            {
                case RangeKind.Series :
                    
                    Frequency = METHOD_DEF;
                    Scale     = METHOD_DEF;
                    
                    From      = null; 
                    To        = null;
                    
                    break;

                case RangeKind.Vector :
                    
                    Start = METHOD_DEF;
                    End   = METHOD_DEF;
                    Step  = null;
                    
                    break;
            }

            _TimeZoneInfo = null;
        }

        /// <summary>
        /// The kind is set before parsing so that SetUri(string) routes the fragments to the right
        /// properties.
        /// </summary>
        public void SetUri(string uri, RangeKind kind)
        {
            _Kind = kind;
            SetUri(uri);
        }

        public void SetUri(FrequencyMethod frequency, ScaleMethod scale, RangeMethod range)
        {
            SetUri(frequency, scale, range, String.Empty);
        }
        
        public void SetUri(string frequency, string scale, string from, string to)
        {
            SetUri(frequency, scale, from, to, String.Empty);
        }
        
        /// <summary>
        /// Series defaults are restored first, then each method is applied through its property so
        /// the fragments are written in their string form.
        /// </summary>
        public void SetUri(FrequencyMethod frequency, ScaleMethod scale, RangeMethod range, string timeZone)
        {
            if( IsReadOnly ) return;

            _Kind           = RangeKind.Series;
            
            Reset();

            FrequencyMethod = frequency;
            ScaleMethod     = scale;
            RangeMethod     = range;
            TimeZone        = timeZone;

            Validate();
        }
        
        public void SetUri(string frequency, string scale, string from, string to, string timeZone)
        {
            if( IsReadOnly ) return;

            _Kind     = RangeKind.Series;

            Reset();

            Frequency = frequency;
            Scale     = scale;
            From      = from;
            To        = to;
            TimeZone  = timeZone;

            Validate();
        }
        
        public void SetUri(FrequencyMethod frequency, ScaleMethod scale, DateTime from, DateTime to)
        {
            SetUri(frequency, scale, from, to, String.Empty);
        }
        
        public void SetUri(string frequency, string scale, DateTime from, DateTime to)
        {
            SetUri(frequency, scale, from, to, String.Empty);
        }

        public void SetUri(FrequencyMethod frequency, ScaleMethod scale, DateTime from, DateTime to, string timeZone)
        {
            SetUri(GetFrequency(frequency), GetScale(scale), from, to, timeZone);
        }

        /// <summary>
        /// A DateTime bound equal to MinValue or MaxValue is written as "min" or "max" when the
        /// other bound is real, and both are left empty when neither is; real dates are formatted
        /// as "dd-MM-yyyy HH:mm:ss".
        /// </summary>
        public void SetUri(string frequency, string scale, DateTime from, DateTime to, string timeZone)
        {
            if( from.IsMinOrMax() || to.IsMinOrMax() )
            {
                if( from.IsMinOrMax() && !to.IsMinOrMax() )
                {
                    SetUri(frequency, scale, RANGE_MIN, to.ToString("dd-MM-yyyy HH:mm:ss"), timeZone);

                    return;
                }

                if( to.IsMinOrMax() && !from.IsMinOrMax() )
                {
                    SetUri(frequency, scale, from.ToString("dd-MM-yyyy HH:mm:ss"), RANGE_MAX, timeZone);

                    return;
                }

                SetUri(frequency, scale, String.Empty, String.Empty, timeZone);

                return;
            }
            
            SetUri(frequency, scale, from.ToString("dd-MM-yyyy HH:mm:ss"), to.ToString("dd-MM-yyyy HH:mm:ss"), timeZone);

        }
        
        public void SetUri(FrequencyMethod frequency, ScaleMethod scale)
        {
            if( IsReadOnly ) return;

            _Kind     = RangeKind.Series;

            Reset();

            FrequencyMethod = frequency;
            ScaleMethod     = scale;

            Validate();
        }
        
        public void SetUri(DateTime from, DateTime to)
        {
            // The current frequency, scale and time zone are read as arguments before the overload
            // resets the instance, so they survive; only the dates change.
            SetUri(Frequency, Scale, from.ToString("dd-MM-yyyy HH:mm:ss"), to.ToString("dd-MM-yyyy HH:mm:ss"), TimeZone);
        }
        
        public void SetUri(DateTime from, DateTime to, string timeZone)
        {
            // Unlike the two-argument form, this resets frequency and scale to default.
            SetUri(FrequencyMethod.Default, ScaleMethod.Default, from.ToString("dd-MM-yyyy HH:mm:ss"), to.ToString("dd-MM-yyyy HH:mm:ss"), timeZone);
        }
        
        public void SetUri(int start, int end)
        {
            // A step of 1 means no explicit step fragment is written.
            SetUri(start, end, 1);
        }
        
        /// <summary>
        /// Values pass through the normalising setters: negatives become positive, a start or end
        /// of 0 becomes "default", and a step below 2 becomes 1.
        /// </summary>
        public void SetUri(int start, int end, int step)
        {
            if( IsReadOnly ) return;

            _Kind = RangeKind.Vector;

            Reset();

            StartValue = start;
            EndValue   = end;
            StepValue  = step;

            Validate();
        }
        
        public void SetUri(string start, string end, string step)
        {
            if( IsReadOnly ) return;

            _Kind = RangeKind.Vector;

            Reset();

            Start = start;
            End   = end;
            Step  = step;

            Validate();
        }

        /// <summary>
        /// The read-only flag is set after parsing, since setters ignore writes while it is on.
        /// </summary>
        protected void SetUri(string uri, bool readOnly, RangeKind kind)
        {
            _Kind = kind;
            SetUri(uri);
            IsReadOnly = readOnly;
        }

        protected void SetUri(string uri, string timeZone, bool readOnly, RangeKind kind)
        {
            _Kind = kind;
            SetUri(uri);
            // The time zone argument is trimmed and replaces whatever TZ parameter the URI text
            // carried.
            TimeZone   = Strings.Trim(timeZone);
            IsReadOnly = readOnly;
        }
        
        protected void SetUri(FrequencyMethod frequency, ScaleMethod scale, string from, string to, string timeZone)
        {
            if( IsReadOnly ) return;

            _Kind     = RangeKind.Series;

            Reset();

            FrequencyMethod = frequency;
            ScaleMethod     = scale;
            From            = from;
            To              = to;
            TimeZone        = timeZone;

            Validate();
        }
        
        public bool IsIdentical(string uri)
        {
            // The text is parsed with this range's kind, not with the kind it would infer on its
            // own.
            switch( _Kind )
            {
                case RangeKind.Series : return IsIdentical(new RangeUri(uri, RangeKind.Series));
                case RangeKind.Vector : return IsIdentical(new RangeUri(uri, RangeKind.Vector));
                default               : return false;
            }
        }

        /// <summary>
        /// Series compare the frequency method and the aligned dates, ignoring scale and time zone;
        /// vectors compare start, end and step values.
        /// </summary>
        public bool IsIdentical(RangeUri uri)
        {
            if( _Kind != uri.Kind ) return false;

            switch( _Kind )
            {
                case RangeKind.Series : return _FrequencyMethod == uri.FrequencyMethod && _FromDate.Equals(uri.FromDate) && _ToDate.Equals(uri.ToDate);
                case RangeKind.Vector : return _StartValue.Equals(uri.StartValue) && _EndValue.Equals(uri.EndValue) && _StepValue.Equals(uri.StepValue); 
                default               : return false;
            }
        }

        public static bool IsSupported(string uri, RangeKind kind)
        {
            // Parses the text with the given kind and applies the instance IsSupported check.
            return new RangeUri(uri, kind).IsSupported();
        }

        public static bool IsSupported(RangeKind kind)
        {
            switch( kind )
            {
                case RangeKind.Series :
                case RangeKind.Vector : return true;
                default               : return false;
            }
        }
        
        public static string GetDefault()
        {
            return "range://default/default";
        }

        public static bool IsSeriesRange(string uri)
        {
            return GetKind(uri) == RangeKind.Series;
        }
        
        public static bool IsVectorRange(string uri)
        {
            return GetKind(uri) == RangeKind.Vector;
        }
        
        public static RangeKind GetKind(string uri)
        {
            if( !IsRangeUri(uri) ) 
                return (!String.IsNullOrEmpty(uri)) ? RangeKind.None : RangeKind.Series;
    
            string[] items = GetFragments(uri);
            
            if( items.Length == 0 )
            {
                return RangeKind.Series;
            }
            else if( items.Length == 1 ) 
            {
                return Information.IsNumeric(items[0]) ? RangeKind.Vector : RangeKind.Series;
            }
            else if( items.Length > 1 ) 
            {
                return (Information.IsNumeric(items[0]) && Information.IsNumeric(items[1])) ? RangeKind.Vector : RangeKind.Series;
            }
    
            return (!String.IsNullOrEmpty(uri)) ? RangeKind.None : RangeKind.Series;
        }
        
        public static string GetDateTimeString(DateTime value)
        {
            // The time part is only appended when it is not midnight: day 5, month 3 at 14:07:09
            // gives "05-03-" plus the year plus " 14:07:09", and at midnight just the date. The
            // SetUri overloads always write the time instead.
            string result = String.Format("{0:00}-{1:00}-{2}", value.Day, value.Month, value.Year);

            if( value.Hour > 0 || value.Minute > 0 || value.Second > 0 )
            {
                result += String.Format(" {0:00}:{1:00}:{2:00}", value.Hour, value.Minute, value.Second);
            }

            return result;
        }

        /// <summary>
        /// Default open-ended ranges are always supported; otherwise a series with a missing end is
        /// accepted and a complete one needs FromDate &lt;= ToDate, while a vector needs StartValue
        /// &lt;= EndValue.
        /// </summary>
        public bool IsSupported()
        {
            switch( _Kind )
            {
                case RangeKind.Series :

                    if( IsDefault && IsOpenEnded ) return true;

                    return (FromDate.IsMissing() || ToDate.IsMissing()) ? true : FromDate <= ToDate;

                case RangeKind.Vector : 

                    if( IsDefault && IsOpenEnded ) return true;

                    return StartValue <= EndValue;

                default : return false;
            }
        }

        #endregion
    }
}

/*
 * Holds one curve series: calendar and time-zone names, a start time and an array of values, on
 * top of the members inherited from CurveData. Reading XML or JSON parses into a fresh CurveSeries
 * and then pulls its members into this instance through CopyFrom, so the object keeps its
 * identity. Cloning and both CopyTo overloads also end in the target's CopyFrom, which is where
 * copying is actually defined. Index dates come from a range URI built from Calendar, Start, a
 * time zone and the count of Values.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CurveSeries))]
    [Guid("5E393FC8-88FC-4472-9464-9A79BAFCF214")]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    [DataContract]
    [Serializable]
    public class CurveSeries : CurveData, IEntity<CurveSeries>, _CurveSeries, ICloneable<CurveSeries>
    {
        private string _Calendar;
        private string _TimeZone;
        private DateTime _Start;
        /// <summary>
        /// Starts as an empty array rather than null, so HasValues and GetRangeUri work on a new
        /// instance; CopyFrom or the Values setter can still make it null.
        /// </summary>
        private double[] _Values = new double[0];

        #region ISerializer

        public override string ToXml() => BaseGlobals.ConvertToXml(this);
        public override void FromXml(string xml) => this.CopyFrom(BaseGlobals.ConvertFromXml<CurveSeries>(xml));

        public override string ToJson() => BaseGlobals.ConvertToJson(this);
        public override void FromJson(string json) => this.CopyFrom(BaseGlobals.ConvertFromJson<CurveSeries>(json));

        #endregion

        #region IClonable (Members)
        
        /// <summary>
        /// Creates a blank series and fills it through CopyTo(CurveSeries), which resolves to
        /// other.CopyFrom(this) because other is typed as CurveSeries.
        /// </summary>
        public CurveSeries Clone()
        {
            var other = new CurveSeries();
            this.CopyTo(other);
            return other;
        }

        #endregion

        #region ICopyable

        /// <summary>
        /// Copies the member values from the given series to this instance.
        /// </summary>
        /// <param name="series">The other series from which this instance should clone.</param>
        public virtual void CopyFrom(CurveSeries series)
        {
            // Inherited members are copied first, then this class's own fields.
            base.CopyFrom(series);
            _Calendar = series.Calendar;
            _TimeZone = series.TimeZone;
            _Start = series.Start;
            // The array is cloned so the two series do not share value storage; a null source
            // array leaves this instance with null Values.
            _Values = (double[])series.Values?.Clone();
        }

        /// <summary>
        /// Copies the member values from this instance to the other member.
        /// </summary>
        /// <param name="data">The other data that should be updated by this instance.</param>
        public override void CopyTo(CurveData data)
        {
            // Calls the CopyFrom overload chosen for a CurveData target, so what gets copied
            // depends on that type's CopyFrom.
            data.CopyFrom(this);
        }

        /// <summary>
        /// Copies the member values from this instance to the other member.
        /// </summary>
        /// <param name="series">The other series that should be updated by this instance.</param>
        public virtual void CopyTo(CurveSeries series)
        {
            series.CopyFrom(this);
        }

        #endregion

        #region ICurveSeries Implementation

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string Calendar
        {
            get => _Calendar;
            set => _Calendar = value;
        }

        [XmlElement(IsNullable = true)]
        [DataMember, GdmElement(GdmElementFlags.State)]
        public string TimeZone
        {
            get => _TimeZone;
            set => _TimeZone = value;
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.State)]
        public DateTime Start
        {
            get => _Start;
            set => _Start = value;
        }

        [XmlElement("Start", IsNullable = true)]
        [DataMember(Name = "Start"), GdmElement(GdmElementFlags.State)]
        public string StartAsString
        {
            // Written as day-month-year with a 24-hour time and whole seconds, so fractions of a
            // second are lost on a round trip through this text.
            get => _Start.ToString("dd-MM-yyyy HH:mm:ss");
            set => Start = value.ParseDateTime();
        }

        [XmlElement]
        [DataMember, GdmElement(GdmElementFlags.Ancillary)]
        public double[] Values
        {
            get => _Values;
            set => _Values = value;
        }

        /// <summary>
        /// False for both a null and an empty array.
        /// </summary>
        public bool HasValues => _Values != null && _Values.Length > 0;

        /// <summary>
        /// Both overloads build a range URI and hand it back to RangeUri to turn into series dates;
        /// the overload with a time zone only replaces TimeZone in that URI.
        /// </summary>
        public DateTime[] GetIndexes() => new RangeUri(this.GetRangeUri()).GetSeriesIndexes();
        public DateTime[] GetIndexes(string timeZone) => new RangeUri(this.GetRangeUri(timeZone)).GetSeriesIndexes();

        public string GetRangeUri() => this.GetRangeUri(this.TimeZone);

        private string GetRangeUri(string timeZone)
        {
            // The second argument is always the literal "default" and the fourth is always
            // DateTime.MinValue; the number of values is appended, so the URI follows
            // Values.Length.
            var range = new RangeUri(_Calendar, "default", _Start, DateTime.MinValue, timeZone);
            return range.Append(_Values.Length).GetUri(); 
        }

        #endregion
    }
}

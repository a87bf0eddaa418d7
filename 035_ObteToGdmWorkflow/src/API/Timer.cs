/*
 * Wraps a StandardTimer and exposes its schedule settings, either a cron expression or a repeat
 * interval with start and end times, as serializable properties that forward every read and write
 * to that inner object. The inner timer sits in a readonly field, so only constructors can replace
 * it, and later copies write into the existing instance through StandardTimer.CopyFrom. DateTime
 * properties are converted to local time when set and to a serializable form when read.
 * AsStandardTimer and the StandardTimer constructor clone, so those two paths never share a
 * StandardTimer with the caller.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
	[Serializable]
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof (_Timer))]
	[Guid("85eaa467-f1cf-4ee7-978b-24f29e835120")]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	public class Timer : IEntity<Timer>, IReadOnlyEntity<Timer>, ICloneable<Timer>, ICopyable<Timer>, IReplicable, _Timer
	{
		#region Public Members

		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml(string xml)
		{
			// Deserializes into a temporary Timer and copies its inner timer into this one, so
			// this object and its inner StandardTimer stay the same instances.
			this.CopyFrom(BaseGlobals.ConvertFromXml<Timer>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson(string json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<Timer>(json));
		}

		public Timer Clone()
		{
			var timer = new Timer();

			// CopyTo calls the new timer's CopyFrom(Timer), which writes into that timer's own
			// StandardTimer, so the clone shares no schedule state with this one.
			this.CopyTo(timer);

			return timer;
		}

		public virtual void CopyFrom(StandardTimer timer)
		{
			// The field is readonly, so the source is copied into the existing inner timer instead
			// of replacing it.
			this._StdTimer.CopyFrom(timer);
		}

		public virtual void CopyFrom(Timer timer)
		{
			this._StdTimer.CopyFrom(timer.StandardTimer);
		}

		public virtual void CopyTo(StandardTimer timer)
		{
			// Copies this timer's schedule into the given StandardTimer, which keeps its own
			// identity.
			timer.CopyFrom(this._StdTimer);
		}

		public virtual void CopyTo(Timer timer)
		{
			timer.CopyFrom(this);
		}

		public StandardTimer AsStandardTimer()
		{
			// Returns a clone, so changes to the result do not reach this timer's schedule.
			return this._StdTimer.Clone();
		}

		#endregion

		#region Public Properties

		[XmlIgnore]
		internal StandardTimer StandardTimer
		{
			// Returns the live inner instance, not a copy; CopyFrom(Timer) reads the source
			// through it, and any change made through it changes this timer.
			get { return this._StdTimer; }
		}

		public System.DateTime GetNextFiringTime()
		{
			return this._StdTimer.GetNextFiringTime();
		}

		public System.DateTime[] GetFiringTimes(System.DateTime from, System.DateTime to)
		{
			return this._StdTimer.GetFiringTimes(from, to);
		}

		public override string ToString()
		{
			return this._StdTimer.ToString();
		}

        public static string GetDescription(Timer timer)
        {
            // Gives "Not Scheduled" when the timer is null, and also when its ToString returns
            // null.
            return timer?.ToString() ?? "Not Scheduled";
        }
        #endregion

        #region Private Members

        /// <summary>
        /// The initializer gives the parameterless constructor a default schedule; the other
        /// constructors assign a replacement, which readonly permits inside a constructor.
        /// </summary>
        private readonly StandardTimer _StdTimer = new StandardTimer();

		#endregion

		#region Obsolete

		#endregion

		#region Constructor(s) & Destructor

		public Timer()
		{
		}

		public Timer(StandardTimer timer)
		{
			// Clones the argument so later changes by the caller do not alter this timer, and a
			// null argument yields a default StandardTimer.
			this._StdTimer = timer != null ? timer.Clone() : new StandardTimer();
		}

		public Timer(string cronExpression)
		{
			// The schedule comes entirely from the cron expression; interpreting it is left to
			// StandardTimer.
			this._StdTimer = new StandardTimer(cronExpression);
		}

		public Timer(int repeatInterval, System.DateTime startTime)
		{
			// Builds an interval-based schedule beginning at startTime; the next overload also
			// sets an end time.
			this._StdTimer = new StandardTimer(repeatInterval, startTime);
		}

		public Timer(int repeatInterval, System.DateTime startTime, System.DateTime endTime)
		{
			this._StdTimer = new StandardTimer(repeatInterval, startTime, endTime);
		}

		#endregion

		#region IStandardTimer Members

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string CronExpression
		{
			get { return this._StdTimer.CronExpression; }
			set { this._StdTimer.CronExpression = value; }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public System.DateTime StartTime
		{
			// Local on write, serializable on read; EndTime, DueNext, LastRun and FinalFireTime
			// use the same conversion.
			get { return CoreGlobals.GetSerializableDateTime(this._StdTimer.StartTime); }
			set { this._StdTimer.StartTime = CoreGlobals.GetLocalDateTime(value); }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public System.DateTime EndTime
		{
			get { return CoreGlobals.GetSerializableDateTime(this._StdTimer.EndTime); }
			set { this._StdTimer.EndTime = CoreGlobals.GetLocalDateTime(value); }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public int RepeatCount
		{
			get { return this._StdTimer.RepeatCount; }
			set { this._StdTimer.RepeatCount = value; }
		}

		/// <summary>
		/// Both the XmlElement and DataMember attributes serialize this under the name
		/// RepeatIntervalInMinutes, and renaming either changes the stored format.
		/// </summary>
		[XmlElement(ElementName = "RepeatIntervalInMinutes")]
		[DataMember(Name = "RepeatIntervalInMinutes")]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public int RepeatInterval
		{
			get { return this._StdTimer.RepeatInterval; }
			set { this._StdTimer.RepeatInterval = value; }
		}

		/// <summary>
		/// The XML element is spelled Timezone while the data contract name is TimeZone, so the two
		/// formats differ in case for this field.
		/// </summary>
		[XmlElement(ElementName = "Timezone", IsNullable = true)]
		[DataMember(Name = "TimeZone")]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string TimeZone
		{
			get { return this._StdTimer.TimeZone; }
			set { this._StdTimer.TimeZone = value; }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public System.DateTime DueNext
		{
			get { return CoreGlobals.GetSerializableDateTime(this._StdTimer.DueNext); }
			set { this._StdTimer.DueNext = CoreGlobals.GetLocalDateTime(value); }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public System.DateTime LastRun
		{
			get { return CoreGlobals.GetSerializableDateTime(this._StdTimer.LastRun); }
			set { this._StdTimer.LastRun = CoreGlobals.GetLocalDateTime(value); }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string State
		{
			get { return this._StdTimer.State; }
			set { this._StdTimer.State = value; }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public System.DateTime FinalFireTime
		{
			get { return CoreGlobals.GetSerializableDateTime(this._StdTimer.FinalFireTime); }
			set { this._StdTimer.FinalFireTime = CoreGlobals.GetLocalDateTime(value); }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string Calendar
		{
			get { return this._StdTimer.Calendar; }
			set { this._StdTimer.Calendar = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string MisfirePolicy
		{
			get { return this._StdTimer.MisfirePolicy; }
			set { this._StdTimer.MisfirePolicy = value; }
		}

		[XmlIgnore]
		public bool HasCalendar
		{
			get { return this._StdTimer.HasCalendar; }
		}

		[XmlIgnore]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string CalendarCode
		{
			get { return this._StdTimer.CalendarCode; }
		}

		/// <summary>
		/// XmlIgnore keeps XmlSerializer from writing this flag, and the same applies to Tag below.
		/// </summary>
		[XmlIgnore]
		public bool RunOnlyOnHolidays
		{
			get { return this._StdTimer.RunOnlyOnHolidays; }
			set { this._StdTimer.RunOnlyOnHolidays = value; }
		}

		[XmlIgnore]
		public object Tag
		{
			get { return this._StdTimer.Tag; }
			set { this._StdTimer.Tag = value; }
		}

		[Obsolete]
		[XmlIgnore]
		public bool HasSchedule { get { return false; } }

		#endregion
	}
}

/*
 * Adds a list of timers to NodeType and serializes them as repeated timer elements. CopyFrom
 * copies the NodeType part first, then rebuilds the timer list. Task derives from this class and
 * reaches this copy through base.CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml {
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TimeoutType : NodeType, IEntity<TimeoutType> {
		#region IEntity<TimeoutType> Members

		/// <exclude/>
		public override string ToXml() {
			return BaseGlobals.ConvertToXml<TimeoutType>(this);
		}

		/// <exclude/>
		public override void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<TimeoutType>(xml));
		}

		/// <exclude/>
		public override string ToJson() {
			return BaseGlobals.ConvertToJson<TimeoutType>(this);
		}

		/// <exclude/>
		public override void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<TimeoutType>(json));
		}

		/// <exclude/>
		public TimeoutType Clone() {
			TimeoutType newInstance = new TimeoutType();

			CopyTo(newInstance);

			return newInstance;
		}

		/// <exclude/>
		public virtual void CopyFrom(TimeoutType type) {
			base.CopyFrom(type);
			// The copy gets a new List filled from Timers.Clone(), or an empty one when the source
			// is null, so later adds or removes on either list leave the other alone.
			_Timers = new List<TimerType>(type.Timers == null ? new TimerType[0] : type.Timers.Clone());
		}

		/// <exclude/>
		public virtual void CopyTo(TimeoutType type) {
			type.CopyFrom(this);
		}
		#endregion

		#region Public Properties

		/// <exclude/>
		[XmlElement("timer")]
		public List<TimerType> Timers {
			get { return _Timers; }
			set { _Timers = value; }
		}

		/// <exclude/>
		[XmlIgnore]
		public bool HasTimers {
			get { return _Timers != null && _Timers.Count > 0;}
		}

		#endregion
		#region Constructors

		public TimeoutType() {
		}

		#endregion
		#region Private Fields

		/// <summary>
		/// Starts empty, so a new instance has no null list; the setter can still store null, which
		/// HasTimers checks.
		/// </summary>
		private List<TimerType> _Timers = new List<TimerType>();

		#endregion	
		}
}

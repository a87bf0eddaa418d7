/*
 * Describes a named timer: a delay given as StartIn in StartInUnits, plus the transitions attached
 * to it, written as repeated transition elements. TimeoutType holds these in its Timers list.
 * CopyFrom copies the NamedType part first, then the delay and a rebuilt transition list.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.JbpmXml {
	[Serializable()]
	[XmlRootAttribute("timerType")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class TimerType : NamedType, IEntity<TimerType> {
		#region IEntity<TimerType> Members

		/// <exclude/>
		public override string ToXml() {
			return BaseGlobals.ConvertToXml<TimerType>(this);
		}

		/// <exclude/>
		public override void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<TimerType>(xml));
		}

		/// <exclude/>
		public override string ToJson() {
			return BaseGlobals.ConvertToJson<TimerType>(this);
		}

		/// <exclude/>
		public override void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<TimerType>(json));
		}

		/// <exclude/>
		public TimerType Clone() {
			TimerType newInstance = new TimerType();

			CopyTo(newInstance);

			return newInstance;
		}

		/// <exclude/>
		public virtual void CopyFrom(TimerType type) {
			base.CopyFrom(type);
			_StartIn = type.StartIn;
			_StartInUnits = type.StartInUnits;
			// Transitions become a new List from the source's Clone(), or an empty one when the
			// source is null, so the copy never shares the source's list.
			_Transitions = new List<TransitionType>(type.Transitions == null ? new TransitionType[0] : type.Transitions.Clone());
		}

		/// <exclude/>
		public virtual void CopyTo(TimerType type) {
			type.CopyFrom(this);
		}


		#endregion

		#region Public Properties

		/// <exclude/>
		[CLSCompliant(false)]
		[XmlAttribute("startIn")]
		public uint StartIn {
			// A uint read from the startIn attribute; together with StartInUnits it gives the
			// delay, so startIn="5" with the default unit means 5 Minutes.
			get { return _StartIn; }
			set { _StartIn = value; }
		}

		/// <exclude/>
		[XmlAttribute("startInUnits")]
		public DateTimeUnitType StartInUnits {
			get { return _StartInUnits; }
			set { _StartInUnits = value; }
		}

		/// <exclude/>
		[XmlElement("transition")]
		public List<TransitionType> Transitions {
			get { return _Transitions; }
			set { _Transitions = value; }
		}

		/// <exclude/>
		[XmlIgnore]
		public bool HasTransitions {
			get { return _Transitions != null && _Transitions.Count > 0; }
		}

		#endregion
		#region Constructors

		public TimerType() {
		}

		#endregion
		#region Private Fields

		private uint _StartIn;
		/// <summary>
		/// Minutes applies when startInUnits is absent from the XML, because the field initializer
		/// runs before the serializer reads attributes. The attribute is still written out, since
		/// no default is declared for it.
		/// </summary>
		private DateTimeUnitType _StartInUnits = DateTimeUnitType.Minutes;
		private List<TransitionType> _Transitions = new List<TransitionType>();

		#endregion

	}
}

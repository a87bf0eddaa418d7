/*
 * Describes a task node: who it is assigned to, when it is due, how to notify, its priority, a
 * template, and lists of input and output variables, on top of the timers from TimeoutType. Clone
 * and the IEntity methods go through CopyFrom. CopyFrom first copies the TimeoutType and NodeType
 * parts via base.CopyFrom and then this class's fields, so one call copies the whole chain.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Workflow.JbpmXml {
	/// <summary>
	/// Represents a task.
	/// </summary>
	[Serializable()]
	[XmlRootAttribute("task")]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class Task : TimeoutType, IEntity<Task> {
		#region IEntity<Task> Members

		/// <exclude/>
		public override string ToXml() {
			return BaseGlobals.ConvertToXml<Task>(this);
		}

		/// <exclude/>
		public override void FromXml(string xml) {
			CopyFrom(BaseGlobals.ConvertFromXml<Task>(xml));
		}

		/// <exclude/>
		public override string ToJson() {
			return BaseGlobals.ConvertToJson<Task>(this);
		}

		/// <exclude/>
		public override void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<Task>(json));
		}

		/// <exclude/>
		public Task Clone() {
			Task newInstance = new Task();

			CopyTo(newInstance);

			return newInstance;
		}

		/// <exclude/>
		public virtual void CopyFrom(Task task) {
			base.CopyFrom(task);
			_DueIn = task.DueIn;
			_DueInUnits = task.DueInUnits;
			_NotifyInfo = task.NotifyInfo;
			_NotifyMethod = task.NotifyMethod;
			_AssignedTo = task.AssignedTo;
			_Priority = task.Priority;
			_Template = task.Template;
			// Each list is rebuilt as a new List from the source's Clone(), or left empty when the
			// source list is null, so the copy never holds null and does not share the source's
			// List object.
			_Inputs = new List<SettingVariablesType>(task.Inputs == null ? new SettingVariablesType[0] : task.Inputs.Clone());
			_Outputs = new List<SettingVariablesType>(task.Outputs == null ? new SettingVariablesType[0] : task.Outputs.Clone());

		}

		/// <exclude/>
		public virtual void CopyTo(Task task) {
			task.CopyFrom(this);
		}
		#endregion

		#region Public Properties

		/// <exclude/>
		[XmlAttribute("assignedTo")]
		public string AssignedTo {
			get { return _AssignedTo; }
			set { _AssignedTo = value; }
		}

		/// <exclude/>
		[CLSCompliant(false)]
		[XmlAttribute("dueIn")]
		public uint DueIn {
			// DueIn is a uint, which is why it is marked CLSCompliant(false); its unit comes from
			// DueInUnits.
			get { return _DueIn; }
			set { _DueIn = value; }
		}

		/// <exclude/>
		[XmlAttribute("dueInUnits")]
		public DateTimeUnitType DueInUnits {
			get { return _DueInUnits; }
			set { _DueInUnits = value; }
		}

		/// <exclude/>
		[XmlAttribute("notifyInfo")]
		public string NotifyInfo {
			get { return _NotifyInfo; }
			set { _NotifyInfo = value; }
		}

		/// <exclude/>
		[XmlAttribute("notifyMethod")]
		public string NotifyMethod {
			get { return _NotifyMethod; }
			set { _NotifyMethod = value; }
		}

		/// <exclude/>
		[XmlIgnore]
		public PriorityType Priority {
			get { return _Priority; }
			set { _Priority = value; }
		}

		/// <exclude/>
		[XmlAttribute("priority")]
		public int PriorityAsInt {
			// Priority goes to XML as a number through this property while Priority itself is
			// ignored, and the setter casts any int to PriorityType without checking that it is a
			// defined member.
			get { return (int)_Priority; }
			set { _Priority = (PriorityType)value; }
		}

		/// <exclude/>
		[XmlAttribute("template")]
		public string Template {
			get { return _Template; }
			set { _Template = value; }
		}

		/// <exclude/>
		[XmlElement("in")]
		public List<SettingVariablesType> Inputs {
			// Inputs and Outputs are written as repeated in and out elements directly under task,
			// with no wrapper element. The setters accept null, which HasInputs and HasOutputs
			// allow for.
			get { return _Inputs; }
			set { _Inputs = value; }
		}

		/// <exclude/>
		[XmlElement("out")]
		public List<SettingVariablesType> Outputs {
			get { return _Outputs; }
			set { _Outputs = value; }
		}
		
		/// <exclude/>
		[XmlIgnore]
		public bool HasInputs {
			get { return _Inputs != null && _Inputs.Count > 0; }
		}
		
		/// <exclude/>
		[XmlIgnore]
		public bool HasOutputs {
			get { return _Outputs != null && _Outputs.Count > 0; }
		}

		/// <exclude/>
		[XmlIgnore]
		public bool HasTemplate {
			// An empty template string counts as no template.
			get { return !string.IsNullOrEmpty(_Template); }
		}

		#endregion
		#region Private Fields

		private uint _DueIn;
		private DateTimeUnitType _DueInUnits;
		private string _NotifyInfo;
		private string _NotifyMethod;
		private string _AssignedTo;
		/// <summary>
		/// Normal remains when the priority attribute is absent, because XmlSerializer runs the
		/// constructor and field initializers before it reads attributes.
		/// </summary>
		private PriorityType _Priority = PriorityType.Normal;
		private string _Template;
		private List<SettingVariablesType> _Inputs = new List<SettingVariablesType>();
		private List<SettingVariablesType> _Outputs = new List<SettingVariablesType>();
		
		#endregion Private Fields
	}
}

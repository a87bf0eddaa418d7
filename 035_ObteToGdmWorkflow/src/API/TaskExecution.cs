/*
 * Holds the runtime record of one task run inside a job execution: its state, assigned user,
 * comments, due, start and end times, priority and outcome, on top of the RuntimeActivity base.
 * XML and JSON round trips go through BaseGlobals. FromXml and FromJson deserialize into a
 * temporary instance and copy it into this one, so the object keeps its identity. Clone, CopyTo,
 * FromXml and FromJson all end in CopyFrom, which deep-copies the nested job execution, task and
 * comment list and shares the immutable strings.
 */
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
	[Serializable]
	[DataContract]
	[ClassInterface(ClassInterfaceType.None)]
	[ComDefaultInterface(typeof(_TaskExecution))]
	[Guid("85eaa467-f1cf-4ee7-978b-24f29e835119")]
	[XmlType(Namespace = "java:com.lorvidex.workflow")]
	[XmlInclude(typeof(RuntimeActivity))]
	public class TaskExecution : RuntimeActivity, IEntity<TaskExecution>, IReadOnlyEntity<TaskExecution>, ICloneable<TaskExecution>, ICopyable<TaskExecution>, IReplicable, _TaskExecution
	{
		#region Data Members

		private string _State;
		private JobExecution _JobExecution;
		private Task _Task;
		private string _User;
		/// <summary>
		/// Starts as an empty collection so a new instance reports an empty list rather than null,
		/// though the setter can still store null.
		/// </summary>
		private StringCollection _Comments = new StringCollection();
		private System.DateTime _Due;
		private System.DateTime _Start;
		private System.DateTime _End;
		private int _Priority;
		private string _Outcome;

		#endregion

		#region Constructor(s) & Destructor

		/// <summary>
		/// Leaves every field at its default: null strings and references, DateTime.MinValue for
		/// the three times, zero priority, and the empty comment list from the field initializer.
		/// </summary>
		public TaskExecution()
		{
		}

		#endregion

		#region Public Members


		public override string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public override void FromXml(string xml)
		{
			// Deserializes into a new TaskExecution and copies its fields in, so references other
			// code holds to this instance stay valid.
			this.CopyFrom(BaseGlobals.ConvertFromXml<TaskExecution>(xml));
		}

		public override string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public override void FromJson(string json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<TaskExecution>(json));
		}

		public TaskExecution Clone()
		{
			var execution = new TaskExecution();

			this.CopyTo(execution);

			return execution;
		}

		public virtual void CopyFrom(TaskExecution execution)
		{
			// RuntimeActivity copies its own fields first, and this method handles only the
			// members declared here.
			base.CopyFrom(execution);

			this._State = execution._State;
			this._User = execution._User;
			// The three times are read through their getters, so each stored value is what
			// GetSerializableDateTime returns for the source field, not the raw field.
			this._Due = execution.Due;
			this._Start = execution.Start;
			this._End = execution.End;
			this._Priority = execution._Priority;
			this._Outcome = execution._Outcome;

			// A missing job execution or task stays null instead of throwing, and a present one is
			// cloned so the two objects can change independently.
			this._JobExecution = execution._JobExecution?.Clone();
			this._Task = execution._Task?.Clone();

			// A null source list becomes an empty one, so after any copy Comments is not null.
			this._Comments = execution._Comments != null ? execution._Comments.Clone() : new StringCollection();
		}

		public virtual void CopyTo(TaskExecution execution)
		{
			// Delegates to the target's CopyFrom, so an override of CopyFrom on the target's type
			// decides what is copied.
			execution.CopyFrom(this);
		}

		#endregion

		#region Public Properties

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string State
		{
			get { return this._State; }
			set { this._State = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlContent)]
		public JobExecution JobExecution
		{
			get { return this._JobExecution; }
			set { this._JobExecution = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlContent)]
		public Task Task
		{
			get { return this._Task; }
			set { this._Task = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string User
		{
			get { return this._User; }
			set { this._User = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlContent)]
		public StringCollection Comments
		{
			get { return this._Comments; }
			set { this._Comments = value; }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		public System.DateTime Due
		{
			// The setter stores the value in local form, and every read converts it back with
			// GetSerializableDateTime; Start and End follow the same pattern.
			get { return CoreGlobals.GetSerializableDateTime(this._Due); }
			set { this._Due = CoreGlobals.GetLocalDateTime(value); }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		public System.DateTime Start
		{
			get { return CoreGlobals.GetSerializableDateTime(this._Start); }
			set { this._Start = CoreGlobals.GetLocalDateTime(value); }
		}

		[XmlElement(IsNullable = false)]
		[DataMember]
		public System.DateTime End
		{
			get { return CoreGlobals.GetSerializableDateTime(this._End); }
			set { this._End = CoreGlobals.GetLocalDateTime(value); }
		}

		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public int Priority
		{
			get { return this._Priority; }
			set { this._Priority = value; }
		}

		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.XmlAttribute)]
		public string Outcome
		{
			get { return this._Outcome; }
			set { this._Outcome = value; }
		}

		[XmlIgnore]
		public bool HasTask
		{
			get { return this._Task != null; }
		}

		[XmlIgnore]
		public bool HasJobExecution
		{
			get { return this._JobExecution != null; }
		}

		[XmlIgnore]
		public bool HasComments
		{
			// False both for a null list and for an empty one, so callers can test this without
			// first checking Comments for null.
			get { return this._Comments != null && this._Comments.Count > 0; }
		}

		#endregion

		#region Private Members

		#endregion
	}
}

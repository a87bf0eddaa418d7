using ObteTo.Gdm.Base;
using ObteTo.Gdm.API;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Xml;
using System.Xml.Serialization;


namespace ObteTo.Gdm.Workflow.API
{
	/// <summary>Represents information about a job execution.</summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="java:com.lorvidex.workflow")]
	[System.Runtime.InteropServices.Guid("AD3AB1E0-9CCE-4811-B4C5-943C3BE98A25")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(ObteTo.Gdm.Workflow.API._JobExecutionInfo))]
	[SuppressMessage("Microsoft.Maintainability", "CA1501")]
	public class JobExecutionInfo : IEntity<JobExecutionInfo>, IReadOnlyId, _JobExecutionInfo
	{
		private System.Int32 _Id;
		private System.String _JobCategory;
        private System.String _JobName;
        private System.String _WorkflowName;
        private System.Int32 _WorkflowVersion;
        private JobPriority _Priority;
        private System.DateTime _Created;
        private System.DateTime _Start;
        private System.DateTime _End;
        private System.String _Message;
        private System.String _State;
        private System.Boolean _IsTest;
        private System.Boolean _IsJobLevelDebug;
		private System.String _ServerUrl;
		private System.String _Reason;
		private System.Object _Tag;
		/// <summary>Converts an object to an xml string.</summary>
		/// <returns>An xml string.</returns>
		public virtual string ToXml()
		{
			return Gdm.Base.BaseGlobals.ConvertToXml<JobExecutionInfo>(this);
		}
		/// <summary>Copies the properties of an Xml string into this object.</summary>
		/// <param name="xml">An xml string.</param>
		public virtual void FromXml(string xml)
		{
			// Deserializes into a separate instance and copies its fields in, so existing
			// references to this object stay valid and see the new values.
			this.CopyFrom(Gdm.Base.BaseGlobals.ConvertFromXml<JobExecutionInfo>(xml));
		}
		/// <summary>Converts an object to an Json string.</summary>
		/// <returns>An Json string.</returns>
		public virtual string ToJson()
		{
			return Gdm.Base.BaseGlobals.ConvertToJson<JobExecutionInfo>(this);
		}
		/// <summary>Copies the properties of an Json string into this object.</summary>
		/// <param name="json">An Json string.</param>
		public virtual void FromJson(string json)
		{
			// Same path as FromXml: a separate instance is deserialized and copied in, and Tag is
			// not touched.
			this.CopyFrom(Gdm.Base.BaseGlobals.ConvertFromJson<JobExecutionInfo>(json));
		}
		/// <summary>Copies the execution data to a new object.</summary>
		/// <returns>A new execution object.</returns>
		public JobExecutionInfo Clone()
		{
			JobExecutionInfo execution = new JobExecutionInfo();
			this.CopyTo(execution);
			return execution;
		}
		/// <summary>Copies the execution state data from the specified object.</summary>
		/// <param name="execution">The instance that contains the execution data.</param>
		public virtual void CopyFrom(JobExecutionInfo execution)
		{
			// Overwrites every field except Tag. A null argument throws NullReferenceException at
			// the first read, before anything is assigned.
			_Id = execution.Id;
			_JobCategory = execution.JobCategory;
			_JobName = execution.JobName;
			_WorkflowName = execution.WorkflowName;
			_WorkflowVersion = execution.WorkflowVersion;
			_Priority = execution.Priority;
			// Dates are read through the getters, which apply GetSerializableDateTime, and are
			// assigned to the fields directly. GetLocalDateTime is therefore not applied to copied
			// dates.
			_Created = execution.Created;
			_Start = execution.Start;
			_End = execution.End;
			_Message = execution.Message;
			_IsTest = execution.IsTest;
			_IsJobLevelDebug = execution.IsJobLevelDebug;
			// State is copied as its raw string, so text that matches no ExecutionState member
			// still survives copies, clones and XML or JSON round trips unchanged.
			_State = execution.StateAsString;
			_ServerUrl = execution.ServerUrl;
			// Tag is not copied. Clone therefore returns an object with a null Tag, and FromXml
			// and FromJson leave this instance's Tag as it was.
			_Reason = execution.Reason;
		}
		/// <summary>Copies the execution state data to the specified object.</summary>
		/// <param name="execution">The instance that will receive the execution data.</param>
		public virtual void CopyTo(JobExecutionInfo execution)
		{
			// Delegates to the target's CopyFrom, so an override on the target decides what is
			// copied.
			execution.CopyFrom(this);
		}

		/// <summary>Gets or sets the id.</summary>
		/// <returns>The id value.</returns>
		[System.Runtime.Serialization.DataMemberAttribute()]
		[GdmElement(GdmElementFlags.XmlElement|GdmElementFlags.CopyFrom)]
		public System.Int32 Id
		{
			get {return _Id;} set {_Id = value;}
		}

		/// <summary>Gets or sets the category.</summary>
		/// <returns>The category value.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public virtual System.String JobCategory
		{
			get { return _JobCategory; }
			set { _JobCategory = value; }
		}

		/// <summary>Gets or sets the name.</summary>
		/// <returns>The name value.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public virtual System.String JobName
		{
			get { return _JobName; }
			set { _JobName = value; }
		}
		/// <summary>Gets or sets the workflow name.</summary>
		/// <returns>The workflow name value.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public virtual System.String WorkflowName
		{
			get { return _WorkflowName; }
			set { _WorkflowName = value; }
		}
        /// <summary>Gets or sets the workflow version.</summary>
        /// <returns>The workflow version value.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public System.Int32 WorkflowVersion
		{
			get { return _WorkflowVersion; }
			set { _WorkflowVersion = value; }
		}
		/// <summary>Gets or sets the date-time the execution was created.</summary>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = false)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public DateTime Created
		{
			get {return Core.CoreGlobals.GetSerializableDateTime(_Created);}
			set {_Created = Core.CoreGlobals.GetLocalDateTime(value);}
		}
		/// <summary>Gets or sets the date-time the execution was started.</summary>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = false)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public DateTime Start
		{
			get {return Core.CoreGlobals.GetSerializableDateTime(_Start);}
			set {_Start = Core.CoreGlobals.GetLocalDateTime(value);}
		}
		/// <summary>Gets or sets the date-time the execution was ended.</summary>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = false)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public DateTime End
		{
			get {return Core.CoreGlobals.GetSerializableDateTime(_End);}
			set {_End = Core.CoreGlobals.GetLocalDateTime(value);}
		}

		/// <summary>Gets or sets the message.</summary>
		/// <returns>The message value.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String Message
		{
			get { return _Message; }
			set { _Message = value; }
		}
        /// <summary>Gets or sets the IsTest.</summary>
        /// <returns>The IsTest value.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public System.Boolean IsTest
        {
            get { return _IsTest; }
            set { _IsTest = value; }
        }
        /// <summary>Gets or sets the IsJobLevelDebug.</summary>
        /// <returns>The IsJobLevelDebug value.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public System.Boolean IsJobLevelDebug
        {
            get { return _IsJobLevelDebug; }
            set { _IsJobLevelDebug = value; }
        }
        /// <summary>Gets or sets the Priority.</summary>
        /// <returns>The Priority value.</returns>
        [System.Xml.Serialization.XmlIgnore]
        public virtual JobPriority Priority
        {
            get { return _Priority; }
            set { _Priority = value; }
        }

        /// <summary>Gets or sets the Priority.</summary>
        /// <returns>The PriorityAsInt value.</returns>
        [System.Xml.Serialization.XmlElement("Priority")]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "Priority")]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Int32 PriorityAsInt
        {
            // Priority reaches XML and JSON only through this integer, under the name "Priority".
            // The enum property carries neither an XML element nor a data member.
            get { return (Int32)_Priority; }
            // The cast does not check range, so an integer with no JobPriority member is kept and
            // written back unchanged.
            set { _Priority = (JobPriority)value; }
        }

        /// <summary>Gets or sets the state.</summary>
        /// <returns>The state value.</returns>
        [System.Xml.Serialization.XmlElement("State", IsNullable = true)]
        [System.Runtime.Serialization.DataMemberAttribute(Name = "State")]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public string StateAsString
        {
            get { return _State; }
            set { _State = value; }
        }
        /// <summary>Gets or sets the state.</summary>
        /// <returns>The state value.</returns>
        [System.Xml.Serialization.XmlIgnore]
        public ExecutionState State
        {
            // Text that matches no ExecutionState member reads back as ExecutionState.Unknown. The
            // stored string itself is left as it was.
            get { return Core.Enum<ExecutionState>.FromValue(_State, ExecutionState.Unknown); }
            // Stores the member name in lower case. Setting ExecutionState.Unknown makes
            // StateAsString return "unknown", and that lower-case text is what is written as
            // "State" in XML and JSON.
            set { _State = value.ToString().ToLower(); }
        }
		/// <summary>Gets or sets the ServerUrl.</summary>
		/// <returns>The ServerUrl value.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String ServerUrl
		{
			get { return _ServerUrl; }
			set { _ServerUrl = value; }
		}

		/// <summary>Gets or sets the reason.</summary>
		/// <returns>The reason value.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String Reason
		{
			get { return _Reason; }
			set { _Reason = value; }
		}

        /// <summary>Gets or sets a user-defined object that contains arbitrary information.</summary>
        /// <apistatus>Production</apistatus>
        [XmlIgnore]
        [SuppressMessage("Microsoft.Design", "CA1045")]
        public Object Tag
        {
            // Excluded from XML and is not a data member, so it lives only on this in-memory
            // instance and is lost on any round trip.
            get { return _Tag; }
            set { _Tag = value; }
        }
	}
}

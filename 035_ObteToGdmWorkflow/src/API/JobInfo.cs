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
	/// <summary>Represents information about a job.</summary>
	[System.SerializableAttribute()]
	[System.Runtime.Serialization.DataContractAttribute()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="java:com.lorvidex.workflow")]
	[System.Runtime.InteropServices.Guid("8E720B8C-6E27-4EF0-8858-0F0ACCD25DAE")]
	[System.Runtime.InteropServices.ClassInterfaceAttribute(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Runtime.InteropServices.ComDefaultInterfaceAttribute(typeof(ObteTo.Gdm.Workflow.API._JobInfo))]
	[SuppressMessage("Microsoft.Maintainability", "CA1501")]
	public class JobInfo : IEntity<JobInfo>, IPermission, IUri, IReadOnlyId, _JobInfo
    {
		private System.Int32 _Id;
        private System.Int32 _WorkflowId;
        private System.String _Name;
        private System.String _Category;
		private System.String _Description;
        private System.Boolean _IsConcurrent;
        private System.Boolean _IsDisabled;
        private Timer _Timer;
		private System.String _Message;
		private System.Int32 _Priority;
		private System.Int32 _ExpectedRuntime;
		private System.String _LastExecutionStatus;
        private System.DateTime _LastExecutionTime;
        private System.DateTime _NextExecutionTime;
        private System.String _WorkflowName;
        private System.Boolean _IsAutoRecoverable;
        private System.Boolean _IsJobLevelDebug;
        private Object _Tag;

        /// <summary>Converts an object to an xml string.</summary>
        /// <returns>An xml string.</returns>
        public virtual string ToXml()
        {
            return Gdm.Base.BaseGlobals.ConvertToXml<JobInfo>(this);
        }
        /// <summary>Copies the properties of an Xml string into this object.</summary>
        /// <param name="xml">An xml string.</param>
        public virtual void FromXml(string xml)
        {
            // Deserializes into a separate instance and copies it in, so references to this object
            // stay valid and Tag is kept.
            JobInfo job = Gdm.Base.BaseGlobals.ConvertFromXml<JobInfo>(xml);
            job.Permission = _Permission;
            this.CopyFrom(job);
        }
        /// <summary>Converts an object to an Json string.</summary>
        /// <returns>An Json string.</returns>
        public virtual string ToJson()
        {
            return Gdm.Base.BaseGlobals.ConvertToJson<JobInfo>(this);
        }
        /// <summary>Copies the properties of an Json string into this object.</summary>
        /// <param name="json">An Json string.</param>
        public virtual void FromJson(string json)
        {
            // Same path as FromXml, including this instance's Permission being kept.
            JobInfo job = Gdm.Base.BaseGlobals.ConvertFromJson<JobInfo>(json);
            job.Permission = _Permission;
            this.CopyFrom(job);
        }
        /// <summary>Clones this instance. Generates a new instance with the same attribute values.</summary>
        /// <returns>A new JobInfo.</returns>
        public JobInfo Clone()
        {
            JobInfo job = new JobInfo();
            this.CopyTo(job);
            return job;
        }
        /// <summary>Copies the data from the specified object.</summary>
        /// <param name="job">The source object.</param>
        public virtual void CopyFrom(JobInfo job)
        {
            // Overwrites every field except Tag, so Clone returns a null Tag. A null argument
            // throws NullReferenceException at the first read.
            _Id = job.Id;
            _WorkflowId = job.WorkflowId;
            _WorkflowName = job.WorkflowName;
            _Name = job.Name;
            _Category = job.Category;
            _Description = job.Description;
            _IsConcurrent = job.IsConcurrent;
            _IsDisabled = job.IsDisabled;
            _Message = job.Message;
            _Priority = job.PriorityAsInt;
            _ExpectedRuntime = job.ExpectedRuntime;
            _LastExecutionStatus = job.LastExecutionStatus;
            // Dates are read through the getters, which apply GetSerializableDateTime, and are
            // assigned to the fields directly. GetLocalDateTime is therefore not applied to copied
            // dates.
            _LastExecutionTime = job.LastExecutionTime;
            _NextExecutionTime = job.NextExecutionTime;
            _IsAutoRecoverable = job.IsAutoRecoverable;
            _IsJobLevelDebug = job.IsJobLevelDebug;
            // Permission is neither an XML element nor a data member. FromXml and FromJson
            // therefore give the deserialized object this instance's permission before copying.
            _Permission = job.Permission;
            // The timer is cloned so source and copy never share one Timer instance. Assigning
            // through the property means a null source timer clears this one.
            Timer = job.Timer?.Clone();
        }
        /// <summary>Copies the data from the specified object.</summary>
        /// <param name="job">The source object.</param>
        public virtual void CopyFrom(Job job)
        {
            // A Job supplies no last execution status or last and next execution times. Those
            // fields keep their current values, which on a new instance are null and
            // DateTime.MinValue.
            _Id = job.Id;
            _Name = job.Name;
            _Category = job.Category;
            _Description = job.Description;
            _IsConcurrent = job.IsConcurrent;
            _IsDisabled = job.IsDisabled;
            _Message = job.Message;
            _Priority = job.PriorityAsInt;
            _ExpectedRuntime = job.ExpectedRuntime;
            _IsAutoRecoverable = job.IsAutoRecoverable;
            _IsJobLevelDebug = job.IsJobLevelDebug;
            _Permission = job.Permission;
            // A job without a workflow gets WorkflowId 0 and a null WorkflowName.
            _WorkflowId = job.Workflow?.Id ?? 0;
            _WorkflowName = job.Workflow?.Name;
            Timer = job.Timer?.Clone();
        }
        /// <summary>Copies the data to the specified object.</summary>
        /// <param name="job">The destination object.</param>
        public virtual void CopyTo(JobInfo job)
        {
            // Delegates to the target's CopyFrom, so an override on the target decides what is
            // copied.
            job.CopyFrom(this);
        }
        /// <summary>Copies the data to the specified object.</summary>
        /// <param name="job">The destination object.</param>
        public virtual void CopyTo(Job job)
        {
            // Delegates to Job.CopyFrom, which decides which fields the Job takes.
            job.CopyFrom(this);
        }

        /// <summary>Gets or sets the job id.</summary>
        /// <returns>The job id value.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Int32 Id
		{
			get {return _Id;} set {_Id = value;}
		}
        /// <summary>Gets or sets the workflow id.</summary>
        /// <returns>The workflow id value.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Int32 WorkflowId
		{
			get {return _WorkflowId;} set {_WorkflowId = value;}
		}

		/// <summary>Gets or sets the name of the job.</summary>
		/// <returns>The name of the job.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String Name
		{
			get { return _Name; }
			set { _Name = value; }
		}

		/// <summary>Gets or sets the category of the job.</summary>
		/// <returns>The category of the job.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String Category
		{
			get { return _Category; }
			set { _Category = value; }
		}

		/// <summary>Gets or sets the description.</summary>
		/// <returns>The description value.</returns>
		[System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
		[System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String Description
		{
			get { return _Description; }
			set { _Description = value; }
		}
        /// <summary>Gets or sets a value that specifies whether the job can be executed concurrently.</summary>
        /// <returns>True if the job can be executed concurrently; otherwise, false.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Boolean IsConcurrent
		{
			get { return _IsConcurrent; }
			set { _IsConcurrent = value; }
		}
        /// <summary>Gets or sets a value that indicates whether the job has been disabled so that it cannot be executed.</summary>
        /// <returns>True if the job is disabled; otherwise, false.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Boolean IsDisabled
		{
			get { return _IsDisabled; }
			set { _IsDisabled = value; }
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

		/// <summary>Gets or sets the timer.</summary>
		/// <returns>The timer value.</returns>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement)]
        public Timer Timer
        {
            // A null Timer means the job has no schedule. In XML it is written as an element
            // marked xsi:nil.
            get { return _Timer; }
            set { _Timer = value; }
        }

        /// <summary>Gets or sets the job priority.</summary>
        /// <returns>The job priority value.</returns>
        [System.Xml.Serialization.XmlElement("Priority")]
        [System.Runtime.Serialization.DataMemberAttribute(Name="Priority")]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Int32 PriorityAsInt
		{
			// Only this integer form is written to XML and JSON, under the name "Priority".
			get { return _Priority; }
			set { _Priority = value; }
		}
        /// <summary>Gets or sets the ExpectedRuntime.</summary>
        /// <returns>The ExpectedRuntime value.</returns>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Int32 ExpectedRuntime
        {
            get { return _ExpectedRuntime; }
            set { _ExpectedRuntime = value; }
        }
        /// <summary>Gets or sets the job priority.</summary>
        /// <returns>The job priority value.</returns>
        [System.Xml.Serialization.XmlIgnore]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public JobPriority Priority
        {
            // Priority and PriorityAsInt share one integer field. The cast does not check range,
            // so a value with no JobPriority member is kept.
            get { return (JobPriority)_Priority; }
            set { _Priority = (Int32)value; }
        }
        /// <summary>Gets or sets the LastExecutionStatus .</summary>
        /// <returns>The LastExecutionStatus  value.</returns>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String LastExecutionStatus
        {
            get { return _LastExecutionStatus; }
            set { _LastExecutionStatus = value; }
        }
        /// <summary>Gets or sets date and time of last execution.</summary>
        /// <returns>The LastExecutionTime value.</returns>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public DateTime LastExecutionTime
        {
            get { return Core.CoreGlobals.GetSerializableDateTime(_LastExecutionTime); }
            set { _LastExecutionTime = Core.CoreGlobals.GetLocalDateTime(value); }
        }
        /// <summary>Gets or sets date and time of next execution.</summary>
        /// <returns>The NextExecutionTime value.</returns>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = false)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public DateTime NextExecutionTime
        {
            get { return Core.CoreGlobals.GetSerializableDateTime(_NextExecutionTime); }
            set { _NextExecutionTime = Core.CoreGlobals.GetLocalDateTime(value); }
        }

        /// <summary>Gets or sets the job's workflow name.</summary>
        /// <returns>The job's workflow name value.</returns>
        [System.Xml.Serialization.XmlElementAttribute(IsNullable = true)]
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String WorkflowName
        {
            get { return _WorkflowName; }
            set { _WorkflowName = value; }
        }
        /// <summary>Gets or sets auto-recoverable</summary>
        [System.Runtime.Serialization.DataMemberAttribute()]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public Boolean IsAutoRecoverable
        {
            get { return _IsAutoRecoverable; }
            set { _IsAutoRecoverable = value; }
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
        /// <summary>Indicates whether or not this job is schedulable.</summary>
        /// <returns>True if has schedule options; otherwise false.</returns>
        [System.Xml.Serialization.XmlIgnore]
        public Boolean HasTimer
        {
            // Derived from Timer, with no setter. JobInfos treats a job as scheduled only when
            // this is true and the job is not disabled.
            get { return _Timer != null; }
        }
		/// <summary>
		/// Instances created through a constructor start with Full permission.
		/// </summary>
		private Permission _Permission = Permission.FullControl;

        /// <summary>Gets or sets the user's access permission for this object.</summary>
        /// <returns>The permission value.</returns>
        [System.Xml.Serialization.XmlIgnore]
        [GdmElement(GdmElementFlags.CopyFrom)]
        public Permission Permission
		{
			get { return _Permission; }
			set { _Permission = value; }
		}
		/// <summary>Gets or sets the user's access permission text.</summary>
		/// <returns>The permission text value.</returns>
        [System.Xml.Serialization.XmlIgnore]
        [GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String PermissionText
        {
            // Recomputed from Permission on every read. It has no setter and is not written to
            // XML.
            get { return Permission.GetPermissionText(); }
        }
		/// <summary>Indicates whether the user has the specified access permission.</summary>
		/// <param name="permission">The access permission to search for.</param>
		/// <returns>True if it has the permission; otherwise false.</returns>
		public Boolean HasPermission(Permission permission)
		{
			// Returns true only when every bit of the argument is held. Asking for two flags while
			// holding one returns false, and the zero value always returns true.
			return (Permission & permission) == permission;
		}

		/// <summary>Gets this job's uri.</summary>
		/// <returns>The uri value.</returns>
		[System.Xml.Serialization.XmlIgnore]
		[GdmElement(GdmElementFlags.XmlElement | GdmElementFlags.CopyFrom)]
        public String Uri
		{
            // Built from Name on every read, so it follows renames. A null Name is passed to
            // UriBase.GetUri as is.
            get { return UriBase.GetUri("job", new string[] { _Name }); }
            // Assignments are discarded; the Uri changes only when Name does.
            set { }
        }
        /// <summary>Gets or sets a user-defined object that contains arbitrary information.</summary>
        /// <apistatus>Production</apistatus>
        [XmlIgnore]
		[SuppressMessage("Microsoft.Design", "CA1045")]
		public Object Tag
        {
            get { return _Tag; }
            // Not serialized and not copied by CopyFrom, so it exists only on this in-memory
            // instance.
            set { _Tag = value; }
        }

		/// <summary>Initializes a new instance of this class.</summary>
		public JobInfo()
		{
		}
		/// <summary>Initializes a new instance of this class from the specified job object.</summary>
		/// <param name="job">Reference to the source job.</param>
		public JobInfo(Job job)
		{
            // Fields that a Job does not supply stay at their defaults: null status and
            // DateTime.MinValue times.
            CopyFrom(job);
		}
    }
}

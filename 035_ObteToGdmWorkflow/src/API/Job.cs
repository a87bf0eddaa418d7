using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Workflow.API;

/// <summary>
/// Represents a "Job".
/// </summary>
[Serializable]
[DataContract]
[Guid("85EAA467-F1CF-4EE7-978B-24F29E835112")]
[XmlInclude(typeof(RuntimeActivity))]
[XmlType(Namespace = "java:com.lorvidex.workflow")]
[ClassInterface(ClassInterfaceType.None)]
[ComDefaultInterface(typeof(_Job))]
public class Job : RuntimeActivity, IEntity<Job>, IPermission, IUri, _Job
{
    #region Constructors

    /// <summary>
    /// Initializes a new instance of the <see cref="Job"/> class.
    /// </summary>
    public Job()
    {
    }

    #endregion

    #region Methods

    /// <summary>
    /// Serializes this <see cref="Job"/> to XML.
    /// </summary>
    /// <returns>
    /// The XML that represents this <see cref="Job"/>.
    /// </returns>
    public override string ToXml()
    {
        // Every member marked for XML, including the inherited RuntimeActivity state, is written;
        // Priority goes out as the integer element "Priority" and never as the enum.
        return BaseGlobals.ConvertToXml<Job>(this);
    }

    /// <summary>
    /// Deserializes this <see cref="Job"/> from the specified XML.
    /// </summary>
    /// <param name="xml">
    /// The XML that is used to initialize this <see cref="Job"/>.
    /// </param>
    public override void FromXml(string xml)
    {
        // This parses into a temporary Job and then copies it over this instance, so the object
        // identity is kept and its references stay valid.
        var permission = Permission;
        CopyFrom(BaseGlobals.ConvertFromXml<Job>(xml));
        Permission = permission;
    }

    /// <summary>
    /// Serializes this <see cref="Job"/> to JSON.
    /// </summary>
    /// <returns>
    /// The JSON that represents this <see cref="Job"/>.
    /// </returns>
    public override string ToJson()
    {
        // DataMember names, not property names, set the JSON keys, so Activation appears as
        // "JobActivation" and RetriesInterval as "RetriesIntervalInMinutes".
        return BaseGlobals.ConvertToJson<Job>(this);
    }

    /// <summary>
    /// Deserializes this <see cref="Job"/> from the specified JSON.
    /// </summary>
    /// <param name="json">
    /// The JSON that is used to initialize this <see cref="Job"/>.
    /// </param>
    public override void FromJson(string json)
    {
        // As with FromXml, the parsed result is copied in and not swapped in. A member that
        // CopyFrom(Job) does not assign keeps its current value.
        var permission = Permission;
        CopyFrom(BaseGlobals.ConvertFromJson<Job>(json));
        Permission = permission;
    }

    /// <summary>
    /// Creates a copy of this <see cref="Job"/>.
    /// </summary>
    /// <returns>
    /// An identical copy of this <see cref="Job"/>.
    /// </returns>
    public Job Clone()
    {
        // Clone goes through CopyTo, which calls the target's CopyFrom, so an override of CopyFrom
        // in a subclass also decides what a clone holds.
        Job job = new();
        CopyTo(job);
        return job;
    }

    /// <summary>
    /// Sets all the properties in this <see cref="Job"/> with the property values in the specified job.
    /// </summary>
    /// <param name="job">
    /// The <see cref="Job"/> that specifies the property values to be copied.
    /// </param>
    public virtual void CopyFrom(Job job)
    {
        // The base class copies its own state first, and then the Job fields are set. If the order
        // were reversed, a base copy that touched these fields could overwrite them.
        base.CopyFrom(job);
        _Name = job.Name;
        _Category = job.Category;
        _Description = job.Description;
        _IsConcurrent = job.IsConcurrent;
        _IsDisabled = job.IsDisabled;
        _Message = job.Message;
        _Retries = job.Retries;
        _RetriesInterval = job.RetriesInterval;
        _Priority = job.PriorityAsInt;
        _ExpectedRuntime = job.ExpectedRuntime;
        _Reason = job.Reason;
        _IsAutoRecoverable = job.IsAutoRecoverable;
        _IsJobLevelDebug = job.IsJobLevelDebug;
        // Permission is a value type and copies directly. The three reference members below are
        // cloned, so the copy shares no mutable object with its source; a null source member stays
        // null.
        _Permission = job.Permission;
        _Activation = job.Activation?.Clone();
        _Timer = job.Timer?.Clone();
        _User = job.User?.Clone();
    }

    /// <summary>
    /// Sets all the properties in this <see cref="Job"/> with the property values in the specified job.
    /// </summary>
    /// <param name="job">
    /// The <see cref="JobInfo"/> that specifies the property values to be copied.
    /// </param>
    public virtual void CopyFrom(JobInfo job)
    {
        // JobInfo carries no retries, reason, debug flag, activation or user. Those fields keep
        // whatever this Job already held and are not cleared.
        Id = job.Id;
        _Name = job.Name;
        _Category = job.Category;
        _Description = job.Description;
        _IsConcurrent = job.IsConcurrent;
        _IsDisabled = job.IsDisabled;
        _Message = job.Message;
        _Priority = job.PriorityAsInt;
        _ExpectedRuntime = job.ExpectedRuntime;
        _IsAutoRecoverable = job.IsAutoRecoverable;
        _Permission = job.Permission;
        // A null Timer in the JobInfo becomes null here. The StandardJob overload behaves
        // differently.
        _Timer = job.Timer?.Clone();
    }

    /// <summary>
    /// Sets all the properties in this <see cref="Job"/> with the property values in the specified job.
    /// </summary>
    /// <param name="job">
    /// The <see cref="StandardJob"/> that specifies the property values to be copied.
    /// </param>
    public virtual void CopyFrom(StandardJob job)
    {
        // Unlike the other overloads, this one copies ModifiedDate. It does not touch Reason,
        // Permission or Activation.
        Id = job.Id;
        ModifiedDate = job.ModifiedDate;
        _Name = job.Name;
        _Category = job.Category;
        _Description = job.Description;
        _ExpectedRuntime = job.ExpectedRuntime;
        _IsConcurrent = job.IsConcurrent;
        _IsDisabled = job.IsDisabled;
        _Message = job.Message;
        _Priority = job.PriorityAsInt;
        _Retries = job.Retries;
        _RetriesInterval = job.RetriesInterval;
        _IsAutoRecoverable = job.IsAutoRecoverable;
        _IsJobLevelDebug = job.IsJobLevelDebug;
        // A Timer is always built here, even when the source timer is absent, so HasTimer is true
        // after this copy. Whatever the Timer constructor does with a null argument applies in
        // that case.
        _Timer = new Timer(job.Timer);
        // The user is copied only when the source reports HasUser; otherwise this Job's user is
        // cleared to null rather than left as it was.
        _User = job.HasUser ? job.User.Clone() : null;
    }

    /// <summary>
    /// Copies all the properties in this <see cref="Job"/> to the specified job.
    /// </summary>
    /// <param name="job">
    /// The <see cref="Job"/> to which all the properties in this <see cref="Job"/> will be copied.
    /// </param>
    public virtual void CopyTo(Job job)
    {
        job.CopyFrom(this);
    }

    /// <summary>
    /// Copies all the properties in this <see cref="Job"/> to the specified job.
    /// </summary>
    /// <param name="job">
    /// The <see cref="JobInfo"/> to which all the properties in this <see cref="Job"/> will be copied.
    /// </param>
    public virtual void CopyTo(JobInfo job)
    {
        // This mirrors CopyFrom(JobInfo) and writes only the members that JobInfo has. The rest of
        // the target is left untouched.
        job.Id = Id;
        job.Name = _Name;
        job.Category = _Category;
        job.Description = _Description;
        job.ExpectedRuntime = _ExpectedRuntime;
        job.IsConcurrent = _IsConcurrent;
        job.IsDisabled = _IsDisabled;
        job.IsAutoRecoverable = _IsAutoRecoverable;
        job.Message = _Message;
        job.PriorityAsInt = _Priority;
        job.Timer = _Timer?.Clone();
    }

    /// <summary>
    /// Copies all the properties in this <see cref="Job"/> to the specified job.
    /// </summary>
    /// <param name="job">
    /// The <see cref="StandardJob"/> to which all the properties in this <see cref="Job"/> will be copied.
    /// </param>
    public virtual void CopyTo(StandardJob job)
    {
        job.Id = Id;
        job.ModifiedDate = ModifiedDate;
        job.Name = _Name;
        job.Category = _Category;
        job.Description = _Description;
        job.ExpectedRuntime = _ExpectedRuntime;
        job.IsConcurrent = _IsConcurrent;
        job.IsDisabled = _IsDisabled;
        job.IsAutoRecoverable = _IsAutoRecoverable;
        job.IsJobLevelDebug = _IsJobLevelDebug;
        job.Message = _Message;
        job.PriorityAsInt = _Priority;
        job.Retries = _Retries;
        job.RetriesInterval = _RetriesInterval;
        // The timer is converted to the StandardJob timer form, and a missing timer stays null.
        // This does not match CopyFrom(StandardJob), which always creates one, so a round trip can
        // turn a null timer into a present one.
        job.Timer = _Timer?.AsStandardTimer();
        job.User = _User?.Clone();
    }

    /// <summary>
    /// Creates a corresponding <see cref="JobInfo"/>.
    /// </summary>
    /// <returns>A corresponding <see cref="JobInfo"/>.</returns>
    public JobInfo AsJobInfo()
    {
        JobInfo jobInfo = new();
        CopyTo(jobInfo);
        return jobInfo;
    }

    /// <summary>
    /// Creates a corresponding <see cref="StandardJob"/>.
    /// </summary>
    /// <returns>A corresponding <see cref="StandardJob"/>.</returns>
    public StandardJob AsStandardJob()
    {
        StandardJob standardjob = new();
        CopyTo(standardjob);
        return standardjob;
    }

    /// <summary>
    /// Resets all identifiers in this <see cref="Job"/> to <b>0</b>.
    /// </summary>
    public void ResetIds()
    {
        // Only this Job's own Id is reset. Nested Activation, Timer and User objects keep their
        // identifiers.
        Id = 0;
    }

    /// <summary>
    /// Determines whether this <see cref="Job"/> has all of the specified permissions.
    /// </summary>
    /// <param name="permission">
    /// The <see cref="Base.Permission"/> to check.
    /// </param>
    /// <returns>
    /// <b>true</b> if all of the specified permissions are granted; otherwise, <b>false</b>.
    /// </returns>
    public bool HasPermission(Permission permission)
    {
        // Every requested flag must be set. For example, asking for Launch|Delete on a job holding
        // Launch only gives false, and asking for no flags (0) always gives true.
        return (Permission & permission) == permission;
    }

    #endregion

    #region Properties

    /// <summary>
    /// Gets or sets the name of this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public string Name
    {
        get { return _Name; }
        set { _Name = value; }
    }
    private string _Name;

    /// <summary>
    /// Gets or sets the category of this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public string Category
    {
        get { return _Category; }
        set { _Category = value; }
    }
    private string _Category;

    /// <summary>
    /// Gets or sets the description of this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public string Description
    {
        get { return _Description; }
        set { _Description = value; }
    }
    private string _Description;

    /// <summary>
    /// Gets or sets whether this <see cref="Job"/> can be executed concurrently.
    /// </summary>
    [GdmElement]
    [DataMember]
    public bool IsConcurrent
    {
        get { return _IsConcurrent; }
        set { _IsConcurrent = value; }
    }
    private bool _IsConcurrent;

    /// <summary>
    /// Gets or sets whether this <see cref="Job"/> can be executed.
    /// </summary>
    [GdmElement]
    [DataMember]
    public bool IsDisabled
    {
        get { return _IsDisabled; }
        set { _IsDisabled = value; }
    }
    private bool _IsDisabled;

    /// <summary>
    /// Gets or sets the <see cref="Job"/> activation criteria.
    /// </summary>
    [GdmElement(GdmElementFlags.Save)]
    [DataMember(Name = "JobActivation")]
    [XmlElement("JobActivation", IsNullable = true)]
    public JobActivation Activation
    {
        get { return _Activation; }
        set { _Activation = value; }
    }
    private JobActivation _Activation;

    /// <summary>
    /// Gets or sets some text information about this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public string Message
    {
        get { return _Message; }
        set { _Message = value; }
    }
    private string _Message;

    /// <summary>
    /// Gets or sets the <see cref="Timer"/> of this <see cref="Job"/>.
    /// </summary>
    [GdmElement(GdmElementFlags.Save)]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public Timer Timer
    {
        get { return _Timer; }
        set { _Timer = value; }
    }
    private Timer _Timer;

    /// <summary>
    /// Gets or sets the number of times that this <see cref="Job"/> should be executed if this <see cref="Job"/> has failed or crashed.
    /// </summary>
    [GdmElement]
    [DataMember]
    public int Retries
    {
        get { return _Retries; }
        set { _Retries = value; }
    }
    private int _Retries;

    /// <summary>
    /// Gets or sets the length of time, in minutes, between each re-run of this <see cref="Job"/> if this <see cref="Job"/> has failed or crashed.
    /// </summary>
    [GdmElement]
    [DataMember(Name = "RetriesIntervalInMinutes")]
    [XmlElement("RetriesIntervalInMinutes")]
    public int RetriesInterval
    {
        get { return _RetriesInterval; }
        set { _RetriesInterval = value; }
    }
    private int _RetriesInterval;

    /// <summary>
    /// Gets or sets the <see cref="Gdm.API.User"/> that is used to impersonate this <see cref="Job"/>.
    /// </summary>
    [GdmElement(GdmElementFlags.Save)]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public Gdm.API.User User
    {
        get { return _User; }
        set { _User = value; }
    }
    private Gdm.API.User _User;

    /// <summary>
    /// Gets or sets the execution <see cref="Gdm.API.JobPriority"/> of this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [DataMember(Name = "Priority")]
    [XmlElement("Priority")]
    public int PriorityAsInt
    {
        get { return _Priority; }
        set { _Priority = value; }
    }
    private int _Priority;

    /// <summary>
    /// Gets or sets the expected runtime, in seconds, of this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [DataMember]
    public int ExpectedRuntime
    {
        get { return _ExpectedRuntime; }
        set { _ExpectedRuntime = value; }
    }
    private int _ExpectedRuntime;

    /// <summary>
    /// Gets or sets the execution <see cref="Gdm.API.JobPriority"/> of this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [XmlIgnore]
    public JobPriority Priority
    {
        // The integer is cast to the enum without a range check. A stored value that no
        // JobPriority member defines comes back as that raw number.
        get { return (JobPriority)_Priority; }
        set { _Priority = (int)value; }
    }

    /// <summary>
    /// Gets or sets text description of how this <see cref="Job"/> failed.
    /// </summary>
    [GdmElement]
    [DataMember]
    [XmlElement(IsNullable = true)]
    public string Reason
    {
        get { return _Reason; }
        set { _Reason = value; }
    }
    private string _Reason;

    /// <summary>
    /// Gets or sets whether or not a failed <see cref="Job"/> is to be automatically re-queued to run if <see cref="Job"/> is auto-recoverable.
    /// </summary>
    [GdmElement]
    [DataMember]
    public bool IsAutoRecoverable
    {
        get { return _IsAutoRecoverable; }
        set { _IsAutoRecoverable = value; }
    }
    private bool _IsAutoRecoverable;

    /// <summary>
    /// Gets or sets whether or not this <see cref="Job"/> is to be executed in job level debugging mode.
    /// </summary>
    [GdmElement]
    [DataMember]
    public bool IsJobLevelDebug
    {
        get { return _IsJobLevelDebug; }
        set { _IsJobLevelDebug = value; }
    }
    private bool _IsJobLevelDebug;

    /// <summary>
    /// Gets or sets the <see cref="Base.Permission"/> of this <see cref="Job"/>.
    /// </summary>
    [GdmElement(GdmElementFlags.After)]
    [XmlIgnore]
    public Permission Permission
    {
        get { return _Permission; }
        set { _Permission = value; }
    }
    /// <summary>
    /// By default a new job is granted every listed operation. Permission is ignored by XML
    /// serialization, so a job read from XML gets this default unless CopyFrom sets another value.
    /// </summary>
    private Permission _Permission = Permission.Execute | Permission.Write | Permission.Export | Permission.Delete | Permission.Read;

    /// <summary>
    /// Gets the text description of the <see cref="Base.Permission"/>.
    /// </summary>
    [GdmElement]
    [XmlIgnore]
    public string PermissionText => Permission.GetPermissionText();

    /// <summary>
    /// Gets the URI of this <see cref="Job"/>.
    /// </summary>
    [GdmElement]
    [XmlIgnore]
    public string Uri
    {
        // The URI comes from the name alone, so renaming a job changes its URI.
        get { return UriBase.GetUri("job", new[] { _Name }); }
        // The setter exists so serializers and COM clients can assign the value without error; any
        // value given is discarded.
        set { }//Do nothing! this is a read-only operation
    }

    /// <summary>
    /// Gets a value that indicates if a <see cref="JobActivation"/> is present in this <see cref="Job"/>.
    /// </summary>
    [XmlIgnore]
    public bool HasActivation => _Activation != null;

    /// <summary>
    /// Gets a value that indicates if a <see cref="Timer"/> is present in this <see cref="Job"/>.
    /// </summary>
    [XmlIgnore]
    public bool HasTimer => _Timer != null;

    /// <summary>
    /// Gets a value that indicates if a <see cref="Gdm.API.User"/> is present in this <see cref="Job"/>.
    /// </summary>
    [XmlIgnore]
    public bool HasUser => _User != null;

    #endregion
}

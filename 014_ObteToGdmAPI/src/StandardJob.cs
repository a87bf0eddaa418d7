using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// StandardJob (S3.4).<br/>
  /// This type supports the development infrastructure and is not intended to be used directly from the application code.
  /// </summary>
  [Guid("656F59C0-E8A1-4CE4-BD31-B7175B87F4FD")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof (_StandardJob))]
  [DataContract]
  [Serializable]
  [XmlType(Namespace = "java:com.lorvidex.schedule")]
  public class StandardJob : IEntity<StandardJob>, IId, IPermission, IUri, _StandardJob
  {
    #region Methods

    public virtual string ToXml()
    {
      return BaseGlobals.ConvertToXml(this);
    }

    public virtual void FromXml(string xml)
    {
      // This deserializes into a temporary job and copies its values in, so this object keeps its
      // identity and its Tag.
      CopyFrom(BaseGlobals.ConvertFromXml<StandardJob>(xml));
    }

    public virtual string ToJson()
    {
      return BaseGlobals.ConvertToJson(this);
    }

    public virtual void FromJson(string json)
    {
      CopyFrom(BaseGlobals.ConvertFromJson<StandardJob>(json));
    }

    /// <summary>
    /// Create a copy of this of type StandardJob.
    /// </summary>
    /// <returns>The copy by value.</returns>
    public StandardJob Clone()
    {
      // The copy is always a plain StandardJob, even when this is a subclass.
      var job = new StandardJob();
      CopyTo(job);
      return job;
    }

    /// <summary>
    /// Copy from the specified StandardJob.
    /// </summary>
    /// <param name="job">The StandardJob to copy from.</param>
    public virtual void CopyFrom(StandardJob job)
    {
      // Fields are set directly, so the date setters' local-time conversion is not run again. Tag
      // is not copied, and a null job throws.
      _Id = job.Id;
      _Name = job.Name;
      _Category = job.Category;
      _Description = job.Description;
      _IsConcurrent = job.IsConcurrent;
      _IsDisabled = job.IsDisabled;
      _IsArchived = job.IsArchived;
      _IsAutoRecoverable = job.IsAutoRecoverable;
      _IsJobLevelDebug = job.IsJobLevelDebug;
      _Message = job.Message;
      // Priority is copied as the raw int, so values outside JobPriority survive the copy.
      _Priority = job.PriorityAsInt;
      _Retries = job.Retries;
      _RetriesInterval = job.RetriesInterval;
      _ExpectedRuntime = job.ExpectedRuntime;
      _LastExecutionStatus = job.LastExecutionStatus;
      _LastExecutionTime = job.LastExecutionTime;
      _NextExecutionTime = job.NextExecutionTime;
      _ModifiedDate = job.ModifiedDate;
      Permission = job.Permission;
      // Timer and JobData are tested through HasTimer and HasJobData rather than read, because
      // reading JobData would create an empty instance on the source. Timer, JobData and User are
      // copied through their Clone methods, and a null source value stays null.
      _Timer = job.HasTimer ? job.Timer.Clone() : null;
      _JobData = job.HasJobData ? job.JobData.Clone() : null;
      User = job.User != null ? job.User.Clone() : null;
    }

    /// <summary>
    /// Copy this StandardJob to another - will copy by value.
    /// </summary>
    /// <param name="job">The StandardJob to copy to.</param>
    public virtual void CopyTo(StandardJob job)
    {
      job.CopyFrom(this);
    }

    #endregion

    #region Properties

    /// <summary>
    /// StandardJob Id.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    /// <summary>
    /// StandardJob name.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }

    /// <summary>
    /// StandardJob category/type.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Category
    {
      get { return _Category; }
      set { _Category = value; }
    }

    /// <summary>
    /// StandardJob description.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }

    /// <summary>
    /// True if job is concurrent.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsConcurrent
    {
      get { return _IsConcurrent; }
      set { _IsConcurrent = value; }
    }

    /// <summary>
    /// True if job is archived.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsArchived
    {
      get { return _IsArchived; }
      set { _IsArchived = value; }
    }

    /// <summary>
    /// True if job is disabled.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsDisabled
    {
      get { return _IsDisabled; }
      set { _IsDisabled = value; }
    }

    /// <summary>
    /// True if job is eligible for auto-recover (restore active state from previous state).
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsAutoRecoverable
    {
      get { return _IsAutoRecoverable; }
      set { _IsAutoRecoverable = value; }
    }

    /// <summary>
    /// True if job level debug is enabled.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsJobLevelDebug
    {
      get { return _IsJobLevelDebug; }
      set { _IsJobLevelDebug = value; }
    }

    /// <summary>
    /// Last output message of job.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Message
    {
      get { return _Message; }
      set { _Message = value; }
    }

    /// <summary>
    /// Return the StandardTimer (see StandardTimer).
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.Collection)]
    public StandardTimer Timer
    {
      get { return _Timer; }
      set { _Timer = value; }
    }

    /// <summary>
    /// Return the StandardJobData (see StandardJobData).
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.Collection)]
    public StandardJobData JobData
    {
      // Reading never returns null. The first read creates an empty StandardJobData, after which
      // HasJobData is true, and a serializer reading this property has the same effect.
      get { return _JobData ?? (_JobData = new StandardJobData()); }
      set { _JobData = value; }
    }

    /// <summary>
    /// Set or return the job priority as int type.
    /// </summary>
    [XmlElement("Priority")]
    [DataMember(Name = "Priority")]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int PriorityAsInt
    {
      get { return _Priority; }
      set { _Priority = value; }
    }

    /// <summary>
    /// Expected runtime of the job.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int ExpectedRuntime
    {
      get { return _ExpectedRuntime; }
      set { _ExpectedRuntime = value; }
    }

    /// <summary>
    /// Set or return the job priority.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public JobPriority Priority
    {
      get { return (JobPriority) _Priority; }
      // This stores the enum's underlying number, and only PriorityAsInt is written to XML and the
      // data contract.
      set { _Priority = Convert.ToInt32(value); }
    }

    /// <summary>
    /// Number of retries.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int Retries
    {
      get { return _Retries; }
      set { _Retries = value; }
    }

    /// <summary>
    /// Number of minutes between retries.
    /// </summary>
    [XmlElement("RetriesIntervalInMinutes")]
    [DataMember(Name = "RetriesIntervalInMinutes")]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int RetriesInterval
    {
      // This is serialized under RetriesIntervalInMinutes, so renaming the property does not
      // change the XML or JSON name.
      get { return _RetriesInterval; }
      set { _RetriesInterval = value; }
    }

    /// <summary>
    /// Result of last job execution.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string LastExecutionStatus
    {
      get { return _LastExecutionStatus; }
      set { _LastExecutionStatus = value; }
    }

    /// <summary>
    /// Time stamp representing the time of last job execution.
    /// </summary>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public DateTime LastExecutionTime
    {
      get { return _LastExecutionTime; }
      // Each set passes through GetLocalDateTime, so the value read back may differ from the one
      // assigned, and the same applies to the other date properties.
      set { _LastExecutionTime = CoreGlobals.GetLocalDateTime(value); }
    }

    /// <summary>
    /// Time stamp representing the time of next expected job execution.
    /// </summary>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public DateTime NextExecutionTime
    {
      get { return _NextExecutionTime; }
      set { _NextExecutionTime = CoreGlobals.GetLocalDateTime(value); }
    }

    /// <summary>
    /// Time stamp representing the last modification time.
    /// </summary>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public DateTime ModifiedDate
    {
      get { return _ModifiedDate; }
      set { _ModifiedDate = CoreGlobals.GetLocalDateTime(value); }
    }

    /// <summary>
    /// Job creator/owner.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.Collection)]
    public User User { get; set; }

    /// <summary>
    /// The universal resource identifier (uri) of the object.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Uri
    {
      // The uri is built from the current name on every read, and assigned values are discarded,
      // so the uri always follows Name.
      get { return UriBase.GetUri("job", new[] {_Name}); }
      set { }
    }

    /// <summary>
    /// True if the job creator/owner is set.
    /// </summary>
    [XmlIgnore]
    public bool HasUser
    {
      get { return User != null; }
    }

    /// <summary>
    /// True if job data is set.
    /// </summary>
    [XmlIgnore]
    public bool HasJobData
    {
      get { return _JobData != null; }
    }

    /// <summary>
    /// True if timer is set.
    /// </summary>
    [XmlIgnore]
    public bool HasTimer
    {
      // Unlike JobData, Timer is not created on read, so this stays false until a timer is
      // assigned.
      get { return _Timer != null; }
    }

    /// <summary>
    /// Through IPermission the setter is open to any caller holding the interface, while the public
    /// property's setter is protected internal.
    /// </summary>
    Base.Permission IPermission.Permission
    {
      get { return Permission; }
      set { Permission = value; }
    }

    /// <summary>
    /// Job permission.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.ReadOnly)]
    public Permission Permission
    {
      get { return _Permission; }
      protected internal set { _Permission = value; }
    }

    /// <summary>
    /// Get the Job permission in text. This is a read-only call.
    /// </summary>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string PermissionText
    {
      get { return Permission.GetPermissionText(); }
    }

    /// <summary>
    /// Returns true if the specified permissions are effective for the user. 
    /// </summary>
    /// <param name="permission">The permissions to check.</param>
    /// <returns>True if permission found.</returns>
    public bool HasPermission(Permission permission)
    {
      // This is true only when every bit of the argument is set. For example, with Permission
      // holding flags A and B, asking for A gives true and asking for A and C gives false, and an
      // argument with no bits set always gives true.
      return (Permission & permission) == permission;
    }

    /// <summary>
    /// Custom object tag.
    /// </summary>
    [XmlIgnore]
    public object Tag { get; set; }

    #endregion

    #region Members

    private int _Id;
    private string _Name;
    private string _Category;
    private string _Description;
    private bool _IsConcurrent;
    private bool _IsDisabled;
    private bool _IsArchived;
    private bool _IsAutoRecoverable;
    private bool _IsJobLevelDebug;
    private StandardTimer _Timer;
    private string _Message;
    private int _Priority;
    private int _ExpectedRuntime;
    private string _LastExecutionStatus;
    private DateTime _LastExecutionTime;
    private DateTime _NextExecutionTime;
    private int _Retries;
    private int _RetriesInterval;
    private DateTime _ModifiedDate;
    private StandardJobData _JobData;

    /// <summary>
    /// New jobs start with All. Permission has XmlIgnore and no DataMember, so it is not carried in
    /// the XML or data-contract form.
    /// </summary>
    private Base.Permission _Permission = Base.Permission.FullControl;

    #endregion
  }
}

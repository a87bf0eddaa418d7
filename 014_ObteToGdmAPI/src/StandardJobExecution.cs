using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// StandardJobExecution (S3.4).<br/>
  /// This type supports the development infrastructure and is not intended to be used directly from the application code.
  /// </summary>
  [Guid("9015A506-BCE8-4722-9A44-03AD165867ED")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof (_StandardJobExecution))]
  [DataContract]
  [Serializable]
  [XmlType(Namespace = "java:com.lorvidex.schedule")]
  public class StandardJobExecution : IEntity<StandardJobExecution>, IId, _StandardJobExecution
  {
    #region Fields

    private int _Id;
    private DateTime _Created;
    private DateTime _Start;
    private DateTime _End;
    private string _Message;
    private string _State;
    private string _ServerUrl;
    private bool _IsTest;
    private bool _IsJobLevelDebug;
    private string _Reason;
    private JobPriority _Priority;

    #endregion

    #region Methods

    public virtual string ToXml()
    {
      return BaseGlobals.ConvertToXml(this);
    }

    public virtual void FromXml(string xml)
    {
      // This deserializes into a temporary instance and copies its values in, so this object keeps
      // its identity and its Tag.
      CopyFrom(BaseGlobals.ConvertFromXml<StandardJobExecution>(xml));
    }

    public virtual string ToJson()
    {
      return BaseGlobals.ConvertToJson(this);
    }

    public virtual void FromJson(string json)
    {
      CopyFrom(BaseGlobals.ConvertFromJson<StandardJobExecution>(json));
    }

    /// <summary>
    /// Create a copy of this of type StandardJobExecution.
    /// </summary>
    /// <returns>The copy by value.</returns>
    public StandardJobExecution Clone()
    {
      // The copy is always a plain StandardJobExecution, even when this is a subclass.
      var execution = new StandardJobExecution();
      CopyTo(execution);
      return execution;
    }

    /// <summary>
    /// Copy from the specified execution.
    /// </summary>
    /// <param name="execution">The execution to copy from.</param>
    public virtual void CopyFrom(StandardJobExecution execution)
    {
      // Fields are set directly, so the local-time conversion in the date setters is not run
      // again, and the dates keep whatever the source holds. Tag is not copied. A null execution
      // throws.
      _Id = execution.Id;
      _Created = execution.Created;
      _Start = execution.Start;
      _End = execution.End;
      _Message = execution.Message;
      _State = execution.State;
      _ServerUrl = execution.ServerUrl;
      _IsTest = execution.IsTest;
      _IsJobLevelDebug = execution.IsJobLevelDebug;
      _Reason = execution.Reason;
      _Priority = execution.Priority;
    }

    /// <summary>
    /// Copy this execution to another - will copy by value.
    /// </summary>
    /// <param name="execution">The execution to copy to.</param>
    public virtual void CopyTo(StandardJobExecution execution)
    {
      // This delegates to the target's CopyFrom, so an override on the target decides what is
      // copied.
      execution.CopyFrom(this);
    }

    #endregion

    #region Properties

    /// <summary>
    /// Execution Id.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }

    /// <summary>
    /// Creation time of eexection.
    /// </summary>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public DateTime Created
    {
      get { return _Created; }
      // Every set, including one made by a deserializer, goes through GetLocalDateTime, so the
      // value read back may differ from the value assigned.
      set { _Created = CoreGlobals.GetLocalDateTime(value); }
    }

    /// <summary>
    /// Start time of execution.
    /// </summary>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public DateTime Start
    {
      get { return _Start; }
      set { _Start = CoreGlobals.GetLocalDateTime(value); }
    }

    /// <summary>
    /// End time of execution.
    /// </summary>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public DateTime End
    {
      get { return _End; }
      set { _End = CoreGlobals.GetLocalDateTime(value); }
    }

    /// <summary>
    /// Output message of execution.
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
    /// Call state.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string State
    {
      get { return _State; }
      set { _State = value; }
    }

    /// <summary>
    /// GDM Server Url.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string ServerUrl
    {
      get { return _ServerUrl; }
      set { _ServerUrl = value; }
    }

    /// <summary>
    /// True if this is a test execution.
    /// </summary>
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsTest
    {
      get { return _IsTest; }
      set { _IsTest = value; }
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
    /// Set or return the job priority.
    /// </summary>
    [XmlIgnore]
    public virtual JobPriority Priority
    {
      // This is not serialized itself and shares the field behind PriorityAsInt.
      get { return _Priority; }
      set { _Priority = value; }
    }

    /// <summary>
    /// Set or return the job priority as int type.
    /// </summary>
    [XmlElement("Priority")]
    [DataMember(Name = "Priority")]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int PriorityAsInt
    {
      // This is the only priority member that is serialized, under the name Priority in both XML
      // and the data contract.
      get { return (int) _Priority; }
      // Any int is stored as it comes, whether or not it names a JobPriority value.
      set { _Priority = (JobPriority) value; }
    }

    /// <summary>
    /// Reason for execution.
    /// </summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Reason
    {
      get { return _Reason; }
      set { _Reason = value; }
    }

    /// <summary>
    /// Custom object tag.
    /// </summary>
    [XmlIgnore]
    public object Tag { get; set; }

    #endregion
  }
}

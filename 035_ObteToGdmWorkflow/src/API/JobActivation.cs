/*
 * JobActivation is a serializable settings record for activating a job. It holds a name, a
 * deployment, a multiple-activation flag, a check count, expiry and check-interval values, an
 * effective date kept as a string, and a last-attempt flag. Every conversion path funnels through
 * CopyFrom: the XML and JSON loaders deserialize into a temporary instance and copy it in, and
 * Clone and CopyTo do the same. Attributes give several properties fixed serialized names, so
 * stored payloads depend on those names and not on the C# property names.
 */
using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;


namespace ObteTo.Gdm.Workflow.API
{
  [Serializable]
  [DataContract]
  [Guid("A6E26D3C-78BC-4E28-B279-02772CEAB37A")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_JobActivation))]
  [System.Xml.Serialization.XmlType(Namespace = "java:com.lorvidex.workflow")]
  public partial class JobActivation : IEntity<JobActivation>, ICloneable<JobActivation>, IReplicable, _JobActivation
  {
    public virtual string ToXml()
    {
      return BaseGlobals.ConvertToXml(this);
    }
    /// <summary>
    /// The XML is deserialized into a temporary instance, and its fields are copied onto this one.
    /// References already held to this object stay valid, and Tag keeps its current value.
    /// </summary>
    public virtual void FromXml(string xml)
    {
      CopyFrom(BaseGlobals.ConvertFromXml<JobActivation>(xml));
    }
    public virtual string ToJson()
    {
      return BaseGlobals.ConvertToJson(this);
    }
    /// <summary>
    /// Follows the same temporary-then-copy path as FromXml, using the JSON converter instead.
    /// </summary>
    public virtual void FromJson(string json)
    {
      CopyFrom(BaseGlobals.ConvertFromJson<JobActivation>(json));
    }
    /// <summary>
    /// Builds the copy through CopyTo, which calls CopyFrom on the new instance. A field added to
    /// the class must also be added to CopyFrom, or it is lost on cloning and on loading.
    /// </summary>
    public JobActivation Clone()
    {
      var clone = new JobActivation();
      CopyTo(clone);
      return clone;
    }
    /// <summary>
    /// Copies the eight persisted fields but not Tag. Clones and objects loaded by FromXml or
    /// FromJson therefore keep their own Tag.
    /// </summary>
    public virtual void CopyFrom(JobActivation activation)
    {
      _Name = activation.Name;
      _Deployment = activation.Deployment;
      _IsMultiple = activation.IsMultiple;
      _NumChecks = activation.NumChecks;
      _Expiry = activation.Expiry;
      _ChecksInterval = activation.ChecksInterval;
      _EffectiveDate = activation.EffectiveDate;
      _ActivateOnLastAttempt = activation.ActivateOnLastAttempt;
    }
    public virtual void CopyTo(JobActivation activation)
    {
      activation.CopyFrom(this);
    }
    private string _Name;
    private string _Deployment;
    private bool _IsMultiple;
    private int _NumChecks;
    private int _Expiry;
    private int _ChecksInterval;
    private string _EffectiveDate;
    private bool _ActivateOnLastAttempt;

    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string Deployment
    {
      get { return _Deployment; }
      set { _Deployment = value; }
    }
    /// <summary>
    /// Written as IsActivatedMultiple in both XML and data-contract output. Payloads must use that
    /// element name for the value to load.
    /// </summary>
    [System.Xml.Serialization.XmlElement("IsActivatedMultiple")]
    [DataMember(Name = "IsActivatedMultiple")]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool IsMultiple
    {
      get { return _IsMultiple; }
      set { _IsMultiple = value; }
    }
    [System.Xml.Serialization.XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public string EffectiveDate
    {
      get { return _EffectiveDate; }
      set { _EffectiveDate = value; }
    }
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int NumChecks
    {
      get { return _NumChecks; }
      set { _NumChecks = value; }
    }
    /// <summary>
    /// Serialized as ExpiryInMinutes. ChecksInterval below is renamed the same way, to
    /// ChecksIntervalInMinutes.
    /// </summary>
    [System.Xml.Serialization.XmlElement("ExpiryInMinutes")]
    [DataMember(Name = "ExpiryInMinutes")]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int Expiry
    {
      get { return _Expiry; }
      set { _Expiry = value; }
    }
    [System.Xml.Serialization.XmlElement("ChecksIntervalInMinutes")]
    [DataMember(Name = "ChecksIntervalInMinutes")]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public int ChecksInterval
    {
      get { return _ChecksInterval; }
      set { _ChecksInterval = value; }
    }
    [System.Xml.Serialization.XmlElement]
    [DataMember]
    [GdmElement(GdmElementFlags.ReadWrite)]
    public bool ActivateOnLastAttempt
    {
      get { return _ActivateOnLastAttempt; }
      set { _ActivateOnLastAttempt = value; }
    }
    /// <summary>
    /// Excluded from XML by this attribute and from data-contract output because it has no
    /// DataMember. It is runtime-only data that no copy or conversion carries.
    /// </summary>
    [System.Xml.Serialization.XmlIgnore]
    public object Tag
    {
      get { return _Tag; }
      set { _Tag = value; }
    }
    private object _Tag;
  }
}

namespace ObteTo.Gdm.API;

using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

/// <summary>
/// OnDateBase object.
/// </summary>
[Serializable]
[DataContract]
[ComVisible(false)]
public class OnDateBase : IEntity<OnDateBase>, IOnDateInfo, IPermission
{
  #region Protected Fields

  int _Id;
  DateTime _OnDate;
  string _Uri;
  int _ParentId;

  bool _IsArchived;
  bool _IsLocked;
  string _DefaultVersion;

  #endregion

  #region IEntity<OnDateBase> Members

  /// <summary>
  /// Gets the XML string representation of this instance.
  /// </summary>
  public virtual string ToXml()
  {
    return BaseGlobals.ConvertToXml(this);
  }

  /// <summary>
  /// Sets the state of the current instance by converting the specified XML text.
  /// </summary>
  /// <param name="xml"></param>
  public virtual void FromXml(string xml)
  {
    var permission = _Permission;
    CopyFrom(BaseGlobals.ConvertFromXml<OnDateBase>(xml));
    _Permission = permission;
  }

  /// <summary>
  /// Gets the JSON string representation of this instance.
  /// </summary>
  public virtual string ToJson()
  {
    return BaseGlobals.ConvertToJson(this);
  }

  /// <summary>
  /// Sets the state of the current instance by converting the specified JSON text.
  /// </summary>
  /// <param name="json"></param>
  public virtual void FromJson(string json)
  {
    var permission = _Permission;
    CopyFrom(BaseGlobals.ConvertFromJson<OnDateBase>(json));
    _Permission = permission;
  }

  #endregion

  #region ICloneable<OnDateBase> Members

  public OnDateBase Clone()
  {
    var onDate = new OnDateBase();

    CopyTo(onDate);

    return onDate;
  }

  #endregion

  #region ICopyable<OnDateBase> Members

  public virtual void CopyFrom(OnDateBase onDate)
  {
    // Copies the backing fields directly, so no property setter logic runs here.
    _Id = onDate.Id;
    _OnDate = onDate.OnDate;
    _IsArchived = onDate.IsArchived;
    _IsLocked = onDate.IsLocked;
    _ParentId = onDate.ParentId;
    _DefaultVersion = onDate.DefaultVersion;

    // Uri on the source returns a value built from its stored uri and its date. GetCurveUri is
    // applied to that result before it is stored, and the Uri getter later combines the stored
    // value with this instance's date again.
    _Uri = ModelUri.GetCurveUri(onDate.Uri);
    // Copies the backing field because the Permission setter is only protected internal.
    _Permission = onDate.Permission;
  }

  public virtual void CopyTo(OnDateBase onDate)
  {
    onDate.CopyFrom(this);
  }

  /// <summary>
  /// Resets the ids of the current instance.
  /// </summary>
  public virtual void ResetIds()
  {
    // Only the id is cleared; ParentId, Uri and the other fields stay as they are.
    _Id = 0;
  }

  #endregion

  #region Lifecycle

  /// <summary>
  /// Instance constructor.
  /// </summary>
  public OnDateBase()
  {}

  /// <summary>
  /// Instance constructor.
  /// </summary>
  /// <param name="onDate"></param>
  /// <param name="isArchived"></param>
  public OnDateBase(DateTime onDate, bool isArchived)
    : this()
  {
    // Assigned through the OnDate setter, so the same local to universal conversion is applied
    // here.
    OnDate = onDate;
    _IsArchived = isArchived;
  }

  /// <summary>
  /// Instance constructor.
  /// </summary>
  /// <param name="onDate"></param>
  /// <param name="isArchived"></param>
  /// <param name="isLocked"></param>
  public OnDateBase(DateTime onDate, bool isArchived, bool isLocked)
    : this(onDate, isArchived)
  {
    _IsLocked = isLocked;
  }

  /// <summary>
  /// Instance constructor.
  /// </summary>
  /// <param name="onDate"></param>
  /// <param name="isArchived"></param>
  /// <param name="isLocked"></param>
  /// <param name="defaultVersion"></param>
  public OnDateBase(DateTime onDate, bool isArchived, bool isLocked, string defaultVersion)
    : this(onDate, isArchived, isLocked)
  {
    _DefaultVersion = defaultVersion;
  }

  #endregion

  #region Public Properties

  /// <summary>
  /// Gets or sets the id of the current instance.
  /// </summary>
  [DataMember]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  public int Id
  {
    get { return _Id; }
    set { _Id = value; }
  }

  /// <summary>
  /// Gets or sets the "OnDate" of the current instance.
  /// </summary>
  /// <remarks>
  /// The returned value is given entirely in local time in order to eliminate
  /// issues regarding Daylight Saving Time. Internally the value is adjusted
  /// to universal time.
  /// </remarks>
  [DataMember(Name = "Ondate")]
  [XmlElement("Ondate", IsNullable = false)]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  public DateTime OnDate
  {
    get { return CoreGlobals.GetSerializableDateTime(_OnDate); }
    // Reads the incoming value as local time and stores it as universal time; the getter converts
    // it back for serialization.
    set { _OnDate = CoreGlobals.GetLocalDateTime(value).AsUniversalDate(); }
  }

  /// <summary>
  /// Gets or sets an optional string representation of the OnDate.
  /// </summary>
  /// <remarks>
  /// Format is dd-MM-yyyy.
  /// </remarks>
  [DataMember(Name = "OndateAsString")]
  [XmlElement("OndateAsString", IsNullable = true)]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  public string OnDateAsString
  {
    // Formats the stored field rather than the OnDate getter, so the text comes from the value
    // after the setter's conversion.
    get { return _OnDate.ToString("dd-MM-yyyy"); }
    // Parses the text and routes it through the OnDate setter, so it goes through the same local
    // to universal conversion.
    set { OnDate = CoreGlobals.ParseDateTime(value); }
  }

  /// <summary>
  /// Gets or sets the default version for this onDate.
  /// </summary>
  [DataMember]
  [XmlElement(IsNullable = true)]
  public string DefaultVersion
  {
    get { return _DefaultVersion; }
    set { _DefaultVersion = value; }
  }

  /// <summary>
  /// Gets or sets if this onDate is archived.
  /// </summary>
  bool IOnDateInfo.IsArchived
  {
    // The explicit interface members forward to the protected properties so callers outside the
    // class hierarchy can reach them only through IOnDateInfo.
    get { return IsArchived; }
    set { IsArchived = value; }
  }

  /// <summary>
  /// Gets or sets if this onDate is archived.
  /// </summary>
  [DataMember]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  protected bool IsArchived
  {
    get { return _IsArchived; }
    set { _IsArchived = value; }
  }

  /// <summary>
  /// Gets or sets if this onDate is locked.
  /// </summary>
  bool IOnDateInfo.IsLocked
  {
    get { return IsLocked; }
    set { IsLocked = value; }
  }

  /// <summary>
  /// Gets or sets if this onDate is locked.
  /// </summary>
  [DataMember]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  protected bool IsLocked
  {
    get { return _IsLocked; }
    set { _IsLocked = value; }
  }

  /// <summary>
  /// Gets or sets the ParentId of the current instance.
  /// </summary>
  int IOnDateInfo.ParentId
  {
    get { return ParentId; }
    set { ParentId = value; }
  }

  /// <summary>
  /// Gets or sets the ParentId of the current instance.
  /// </summary>
  [XmlElement]
  [DataMember]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  protected int ParentId
  {
    get { return _ParentId; }
    set { _ParentId = value; }
  }

  /// <summary>
  /// Gets the Uri of the current instance.
  /// </summary>
  [XmlIgnore]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  public string Uri
  {
    // The stored uri is combined with the date on each read, so changing OnDate changes the
    // returned Uri.
    get { return ModelUri.GetCurveDateUri(_Uri, _OnDate); }
    set { _Uri = value; }
  }

  Permission IPermission.Permission
  {
    get { return Permission; }
    set { Permission = value; }
  }

  /// <summary>
  /// New instances start with every permission.
  /// </summary>
  Permission _Permission = Permission.FullControl;

  /// <summary>
  /// Gets the permission of the current instance.
  /// </summary>
  [XmlIgnore]
  [GdmElement(flags: GdmElementFlags.ReadOnly)]
  public Permission Permission
  {
    get { return _Permission; }
    // Outside this assembly only derived classes can change the permission.
    protected internal set { _Permission = value; }
  }

  /// <summary>
  /// Gets the text representation of the permission
  /// of the current instance.
  /// </summary>
  [XmlIgnore]
  [GdmElement(flags: GdmElementFlags.ReadWrite | GdmElementFlags.ReadOnly)]
  public string PermissionText
  {
    get { return Permission.GetPermissionText(); }
  }

  /// <summary>
  /// Gets a value indicating whether this instance has the specified permission.
  /// </summary>
  /// <param name="permission"></param>
  /// <returns>
  ///   <c>true</c> if this instance has the specified permission; otherwise, <c>false</c>.
  /// </returns>
  public bool HasPermission(Permission permission)
  {
    // True only when every requested bit is present; Permission.FullControl passes any check, and an
    // argument with no bits set always returns true.
    return (Permission & permission) == permission;
  }

  /// <summary>
  /// Gets or sets the tag of the current instance.
  /// </summary>
  [XmlIgnore]
  public object Tag { get; set; }
  
  /// <summary>
  /// Derived members override to set the value of this element and certain other elements.
  /// </summary>
  public virtual OriginKind Origin
  {
    // The base class has no origin; derived classes override this.
    get { return OriginKind.None; }
  }
  #endregion

  /// <returns>
  ///   A <see cref="T:System.String"></see> that represents the current <see cref="T:System.Object"></see>.
  /// </returns>
  public override string ToString()
  {
    // Returns the combined uri, so the text depends on both the stored uri and the date.
    return Uri;
  }
}

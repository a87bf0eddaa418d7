namespace ObteTo.Gdm.API;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

/// <summary>
/// Representation of Quality Check with internal global information.
/// </summary>
[Guid("5E9FC94D-FD9E-422B-806B-D18672073F77")]
[ComDefaultInterface(typeof(_DataQualityInfo))]
[ClassInterface(ClassInterfaceType.None)]
#pragma warning disable CA1510 // Use ArgumentNullException throw helper
#pragma warning disable CA1513 // Use ObjectDisposedException.ThrowIf
[Serializable]
[DataContract]
[XmlType(Namespace="java:com.lorvidex.dataquality")]
public class DataQualityInfo : IEntity<DataQualityInfo>, IReadOnlyUri, IUri, IReplicable, IPermission, IVersioningInfo, IId, IModifierInfo, _DataQualityInfo
    {
    /// <summary>
    /// Plain backing fields; the properties below are thin wrappers over them, so serializers and
    /// CopyFrom see the same values.
    /// </summary>
    private int _Id;
    private String _Name;
    private String _Description;
    private String _Dataset;
    private String _DataPackage;
    private int _GroupId;
    private int _PrimaryDatasetPackageId;
    private int _SecondaryDatasetPackageId;
    private String _AllocateTo;
    private Boolean _IsDisabled;
    private int _Version;
    private DateTime _ModifiedDate;
    private String _ModifiedBy;
    private String _ModifiedReason;
    private int _VersionState;
    private Object _Tag;

    #region IReplicable

    /// <summary>
    /// Converts to Xml format.
    /// </summary>
    /// <returns></returns>
    public virtual String ToXml()
        {
        // The XML shape comes from the attributes on the public properties, so renaming one
        // changes the element names that other readers expect.
        return BaseGlobals.ConvertToXml(this);
        }

    /// <summary>
    /// Constructs observation from XML format.
    /// </summary>
    /// <param name="xml"></param>
    public virtual void FromXml(String xml)
        {
        // A fresh instance is deserialized first and then copied over this one, so this object
        // keeps its identity and references to it stay valid. Permission is not in the xml, so it
        // is kept.
        var permission = _Permission;
        CopyFrom(BaseGlobals.ConvertFromXml<DataQualityInfo>(xml));
        _Permission = permission;
        }

    /// <summary>
    /// Converts to Json.
    /// </summary>
    /// <returns></returns>
    public virtual String ToJson()
        {
        return BaseGlobals.ConvertToJson(this);
        }

    /// <summary>
    /// Constructs from JSON.
    /// </summary>
    /// <param name="json"></param>
    public virtual void FromJson(String json)
        {
        // Same pattern as FromXml: deserialize to a temporary instance, then copy its values in
        // place.
        var permission = _Permission;
        CopyFrom(BaseGlobals.ConvertFromJson<DataQualityInfo>(json));
        _Permission = permission;
        }

    #endregion IReplicable

    #region IEntity

    /// <inheritdoc/>
    public DataQualityInfo Clone()
        {
        // Clone goes through CopyFrom, so any field that CopyFrom skips is also left at its
        // default in the clone.
        DataQualityInfo copy = new DataQualityInfo();
        CopyTo(copy);
        return copy;
        }

    /// <summary>
    /// Copies the value of a <a href="DataQualityInfo.html">DataQualityInfo</a> object to the current <a href="DataQualityInfo.html">DataQualityInfo</a> object.
    /// </summary>
    /// <param name="dataQuality">A <a href="DataQualityInfo.html">DataQualityInfo</a> object to copy values from.</param>
#pragma warning disable CA1510 // Use ArgumentNullException throw helper
#pragma warning disable CA1513 // Use ObjectDisposedException.ThrowIf
    public virtual void CopyFrom(DataQualityInfo dataQuality)
        {
        // Tag is not copied here, so a clone, FromXml or FromJson never carries over the caller's
        // Tag.
        _Id = dataQuality.Id;
        _Name = dataQuality.Name;
        // Type is copied directly because its setter is only protected internal; XML and JSON
        // carry it as TriggerType.
        _Type = dataQuality.Type;
        _Dataset = dataQuality.Dataset;
        _DataPackage = dataQuality.DataPackage;
        _GroupId = dataQuality.GroupId;
        _PrimaryDatasetPackageId = dataQuality.PrimaryDatasetPackageId;
        _SecondaryDatasetPackageId = dataQuality.SecondaryDatasetPackageId;
        _Description = dataQuality.Description;
        _AllocateTo = dataQuality.AllocateTo;
        _IsDisabled = dataQuality.IsDisabled;
        _Version = dataQuality.Version;
        _ModifiedDate = dataQuality.ModifiedDate;
        _ModifiedBy = dataQuality.ModifiedBy;
        _ModifiedReason = dataQuality.ModifiedReason;
        // The raw int is copied so that a value outside the DeployState enum survives the copy
        // unchanged.
        _VersionState = dataQuality.VersionStateAsInt;
        // Permission is copied even though it is ignored by XML; FromXml and FromJson keep the
        // current one.
        _Permission = dataQuality.Permission;
        }

    /// <summary>
    /// Copies values from ths current <a href="DataQualityInfo.html">DataQualityInfo</a> object to the target <a href="DataQualityInfo.html">DataQualityInfo</a> object.
    /// </summary>
    /// <param name="dataQuality">The target <a href="DataQualityInfo.html">DataQuality</a> object.</param>
    public virtual void CopyTo(DataQualityInfo dataQuality)
        {
        dataQuality.CopyFrom(this);
        }
    #endregion IEntity

    #region member variables
    private QualityCheckType _Type = QualityCheckType.Unspecified;

    #endregion member variables

    #region public properties

    /// <inheritdoc/>
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public int Id
        {
        // Id is a plain int, so an unset Id reads as zero.
        get { return _Id; }
        set { _Id = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [XmlElement(IsNullable=true)]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String Name
        {
        get { return _Name; }
        set { _Name = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [XmlElement(IsNullable = true)]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String Description 
        {
        get { return _Description; }
        set { _Description = value; }
        }

    /// <summary>
    /// The name of Test is allocated to.
    /// </summary>
    [DataMember]
    [XmlElement(IsNullable = true)]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String AllocateTo 
        {
        get { return _AllocateTo; }
        set { _AllocateTo = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public QualityCheckType Type { get { return _Type; } protected internal set { _Type = value; } }

    /// <inheritdoc/>
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public int TriggerType { get { return (int) Type; } set { Type = (QualityCheckType) value; } }

    /// <inheritdoc/>
    [XmlElement("DataSet", IsNullable = true)]
    [DataMember(Name = "DataSet")]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String Dataset
        {
        // Serialized as "DataSet", not "Dataset", in both XML and JSON; other readers depend on
        // this spelling.
        get { return _Dataset; }
        set { _Dataset = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [XmlElement(IsNullable = true)]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String DataPackage 
        {
        get { return _DataPackage; }
        set { _DataPackage = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public int GroupId
        {
        get { return _GroupId; }
        set { _GroupId = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public int PrimaryDatasetPackageId
        {
        get { return _PrimaryDatasetPackageId; }
        set { _PrimaryDatasetPackageId = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public int SecondaryDatasetPackageId
        {
        get { return _SecondaryDatasetPackageId; }
        set { _SecondaryDatasetPackageId = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public Boolean IsDisabled
        {
        get { return _IsDisabled; }
        set { _IsDisabled = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public int Version 
        {
        get { return _Version; }
        set { _Version = value; }
        }

    /// <inheritdoc/>
    [XmlElement("VersionState")]
    [DataMember(Name = "VersionState")]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public int VersionStateAsInt
        {
        // This int is what gets serialized, under the name "VersionState"; VersionState is the
        // typed view of the same field.
        get { return _VersionState; }
        set { _VersionState = value; }
        }

    /// <inheritdoc/>
    DeployState IVersioningInfo.State
        {
        // The explicit interface member goes through VersionState, so both share the same int
        // field.
        get { return VersionState; }
        set { VersionState = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public DeployState VersionState
        {
        // The cast does no range check, so an unknown stored int comes back as an undefined
        // DeployState value.
        get { return (DeployState) _VersionState; }
        set { _VersionState = (int) value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String ModifiedBy
        {
        get { return _ModifiedBy; }
        set { _ModifiedBy = value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String ModifiedReason
        {
        get { return _ModifiedReason; }
        set { _ModifiedReason = value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = false)]
    [DataMember]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public DateTime ModifiedDate
        {
        // Reads are converted by GetSerializableDateTime and writes by GetLocalDateTime, so the
        // stored value and the serialized value can differ in DateTime kind.
        get { return _ModifiedDate.GetSerializableDateTime(); }
        set { _ModifiedDate = value.GetLocalDateTime(); }
        }
    #endregion public properties

    #region IScopeablePermission extensions
    Permission IPermission.Permission
        {
        get { return Permission; }
        set { Permission = value; }
        }

    /// <summary>
    /// New instances allow everything until a caller narrows the permission.
    /// </summary>
    private Permission _Permission = Permission.FullControl;

    /// <inheritdoc/>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.Ignore)]
    public Permission Permission { get { return _Permission; } protected internal set { _Permission = value; } }

    /// <inheritdoc/>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String PermissionText { get { return _Permission.GetPermissionText(); } }

    /// <inheritdoc />
    public bool HasPermission(Permission permission)
        {
        // All flags in the argument must be set; passing a combined mask returns true only if
        // every bit is present.
        return (_Permission & permission) == permission;
        }
    #endregion IScopeablePermission extensions

    #region IUriBase
    /// <inheritdoc/>
    [XmlIgnore]
    [GdmElement(GdmElementFlags.OptionalValue)]
    public String Uri
        {
        get
            {
            // Dataset wins when both are set; DataPackage is used only when Dataset is null or
            // empty.
            String prefix = String.IsNullOrEmpty(Dataset) ? DataPackage : Dataset;
            switch (Type)
                {
                case QualityCheckType.PreUpdate: return UriBase.GetUri("preupdatecheck", prefix, Name);
                // PostUpdateCheck and UpdateCheck share one scheme, so both give the same Uri for
                // the same prefix and name.
                case QualityCheckType.PostUpdate: return UriBase.GetUri("postupdatecheck", prefix, Name);
                case QualityCheckType.Derivation: return UriBase.GetUri("derivation", prefix, Name);
                case QualityCheckType.Integration: return UriBase.GetUri("integration", prefix, Name);
                case QualityCheckType.Alert: return UriBase.GetUri("alert", prefix, Name);
                case QualityCheckType.MultiSource: return UriBase.GetUri("multisourcecheck", prefix, Name);
                case QualityCheckType.PreUpdateProperty: return UriBase.GetUri("preupdatepropertycheck", prefix, Name);
                case QualityCheckType.PostUpdateProperty: return UriBase.GetUri("postupdatepropertycheck", prefix, Name);
                // ManualCheck takes no dataset or package prefix, only the name.
                case QualityCheckType.Manual: return UriBase.GetUri("manualcheck", Name);
                default: return "qualitycheck://" + Name;
                }
            }
        // Uri is computed from Type, Dataset, DataPackage and Name, so assigned values are
        // dropped; the setter exists only to meet the interface.
        set {}
        }

    /// <inheritdoc/>
    public override String ToString() { return Uri; }

    #endregion IUriBase

    /// <inheritdoc/>
    [XmlIgnore]
    public Object Tag { get { return _Tag; } set { _Tag = value; } }

    #region constructors/destructor

    /// <inheritdoc/>
    public DataQualityInfo() { }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataQualityInfo"/> class with a specified type, next default <see cref="Name"/> and <see cref="Description"/> values.
    /// </summary>
    /// <param name="type">The type of QualityCheck.</param>
    public DataQualityInfo(QualityCheckType type) : this(null, type, null) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataQualityInfo"/> class with a specified name and description, whilst using the next default <see cref="Type"/> value.
    /// </summary>
    /// <param name="name">The name of DataQualityInfo.</param>
    /// <param name="description">The description of DataQualityInfo.</param>
    public DataQualityInfo(String name, String description) : this(name, QualityCheckType.Unspecified, description) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataQualityInfo"/> class with a specified name and type, whilst using a null <see cref="Description"/> value.
    /// </summary>
    /// <param name="name">The name of DataQualityInfo.</param>
    /// <param name="type">The type of QualityCheck.</param>
    public DataQualityInfo(String name, QualityCheckType type) : this(name, type, null) { }

    /// <summary>
    /// Initializes a new instance of the <see cref="DataQualityInfo"/> class with a specified name, type and description.
    /// </summary>
    /// <param name="name">The name of DataQualityInfo.</param>
    /// <param name="type">The type of QualityCheck.</param>
    /// <param name="description">The description of DataQualityInfo.</param>
    public DataQualityInfo(String name, QualityCheckType type, String description) : this()
        {
        // Fields are set directly, bypassing the protected internal Type setter.
        _Name = name;
        _Type = type;
        _Description = description;
        }
    #endregion constructors/destructor
    }

#pragma warning restore CA1513

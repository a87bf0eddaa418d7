using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
  /// <summary>Describes an option date</summary>
  /// <remarks>Note: this class is serializable</remarks>
  [Serializable]
  [DataContract]
  [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
  [Guid("8E3F1C9A-FBBB-4046-A001-D3993F7F5037")]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_OptionDate))]
  public class OptionDate : OnDateBase, IEntity<OptionDate>, IReadOnlyEntity<OptionDate>, ICloneable<OptionDate>, ICopyable<OptionDate>, IReplicable, _OptionDate
  {
    /// <summary>
    /// Null for a new instance until CopyFrom or the Versions setter assigns it. After any CopyFrom
    /// call it is never null.
    /// </summary>
    private OptionVersions? _Versions;

    #region Implements IEntity<OptionDate>

    /// <summary>
    /// XML and JSON load through CopyFrom with children, so the base fields and the version list
    /// are taken; Permission is not in the text, so it is kept.
    /// </summary>
    public override string ToXml() => BaseGlobals.ConvertToXml<OptionDate>(this);
    public override void FromXml(string xml) => CopyFromKeepingPermission(BaseGlobals.ConvertFromXml<OptionDate>(xml));
    public override string ToJson() => BaseGlobals.ConvertToJson<OptionDate>(this);
    public override void FromJson(string json) => CopyFromKeepingPermission(BaseGlobals.ConvertFromJson<OptionDate>(json));

    private void CopyFromKeepingPermission(OptionDate optionDate)
    {
      var permission = Permission;
      CopyFrom(optionDate, true);
      Permission = permission;
    }

    /// <summary>Clone a copy of this object</summary>
    public OptionDate Clone()
    {
      // Shallow clone. The copy receives a new, empty version list rather than the versions of
      // this date.
      return Clone(false);
    }

    /// <summary>Clone a copy of this object</summary>
    public OptionDate Clone(bool children)
    {
      // The clone is filled through CopyTo, so a CopyFrom override also applies to clones.
      OptionDate cloned = new OptionDate();
      CopyTo(cloned, children);
      return cloned;
    }

    /// <summary>Copy properties from the specified object into this object</summary>
    /// <param name="optionDate">Object to copy properties from</param>
    /// <remarks>This method will not create or copy child objects</remarks>
    public virtual void CopyFrom(OptionDate optionDate)
    {
      CopyFrom(optionDate, false);
    }

    /// <summary>Copy properties from the specified object into this object</summary>
    /// <param name="optionDate">Object to copy properties from</param>
    /// <param name="children">True to copy child objects, false ignore child objects</param>
    public virtual void CopyFrom(OptionDate optionDate, bool children)
    {
      // Base fields are copied first, so the EnforceRelations call below stamps the Id and Uri
      // that were just copied.
      base.CopyFrom(optionDate);
      if (children && optionDate.Versions != null)
      {
        // The versions are cloned, not shared, so later edits to the source's versions do not
        // reach this object.
        _Versions = optionDate.Versions.Clone();
      }
      else if (_Versions == null)
      {
        // Without children, an existing list is kept untouched. A list is only created when none
        // exists yet.
        _Versions = new OptionVersions();
      }
      // Runs only when children is true, even if the source had no versions. In that case it
      // relinks the list this object already holds.
      if(children) EnforceRelations();
    }

    /// <summary>Copy properties from this object to the specified object</summary>
    /// <param name="optionDate">Object to copy properties to</param>
    /// <remarks>This method will not create or copy child objects</remarks>
    public virtual void CopyTo(OptionDate optionDate)
    {
      CopyTo(optionDate, false);
    }
    /// <summary>Copy properties from this object to the specified object</summary>
    /// <param name="optionDate">Object to copy properties to</param>
    /// <param name="children">True to copy child objects, false ignore child objects</param>
    public virtual void CopyTo(OptionDate optionDate, bool children)
    {
      // Delegates to the target's CopyFrom, so the target's overrides decide how it is filled.
      optionDate.CopyFrom(this, children);
    }

    #endregion

    #region Public

    public override void ResetIds()
    {
      base.ResetIds();
      // The null check covers a default-constructed date whose list was never assigned.
      _Versions?.ResetIds();
    }

    #endregion

    #region Finders

    /// <summary>Find a model option date  version by its  unique id</summary>
    public OptionVersion? FindVersion(int id) => FindVersion(id, FindByMethod.Id);
    /// <summary>Find a model option date  version by its  name</summary>
    public OptionVersion? FindVersion(string name) => FindVersion(name, FindByMethod.Name);
    /// <summary>Find a model option date version where the option date version uri matches that specified</summary>
    public OptionVersion? FindVersion(ModelUri uri) => FindVersion(uri.GetUri(), FindByMethod.Uri);
    /// <summary>Find a model option date  version by its specified expression</summary>
    public OptionVersion? FindVersion(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true) => _Versions?.Find(expression, findBy, excludeId, ignoreCase);

    #endregion

    #region Properties

    /// <summary>Model option date versions</summary>
    [XmlElement(IsNullable = true)]
    [DataMember]
    [GdmElement(GdmElementFlags.Children)]
    public OptionVersions? Versions { get => _Versions; set => _Versions = value; }

    /// <summary>True if this option date is archived, false if not</summary>
    [DataMember]
    [GdmElement(GdmElementFlags.Container)]
    public new bool IsArchived { get => base.IsArchived; set => base.IsArchived = value; }

    /// <summary>True if this option date is locked, false if unlocked</summary>
    [DataMember]
    [GdmElement(GdmElementFlags.Container)]
    public new bool IsLocked { get => base.IsLocked; set => base.IsLocked = value; }

    /// <summary>The unique Id for the option this option date belongs to</summary>
    [DataMember]
    [GdmElement(GdmElementFlags.Container)]
    public int OptionId { get => ParentId; set => ParentId = value; }

    /// <summary>
    /// Fixed for this type. It identifies the entity as an option date.
    /// </summary>
    public override OriginKind Origin => OriginKind.OptionDate;

    /// <summary>
    /// Derived from Versions. It is not an XML element and not a DataMember, so neither serializer
    /// writes it. False for both a null list and an empty list.
    /// </summary>
    [XmlIgnore]
    public bool HasVersions => _Versions != null && _Versions.Count > 0;

    #endregion

    #region Methods

    /// <summary>Enforce relational tables between option dates and option date versions based on the id and uri for this option date</summary>
    public void EnforceRelations()
    {
      // Links the versions to this date's own identity.
      EnforceRelations(Id, Uri);
    }

    /// <summary>Enforce relational tables between option dates and option date versions based on the specified option data values</summary>
    /// <param name="optionDateId">An option date id</param>
    /// <param name="optionDateUri">An option date uri</param>
    public void EnforceRelations(int optionDateId, string optionDateUri)
    {
      // A date without a list has nothing to link.
      if (_Versions == null) return;
      foreach (OptionVersion model in _Versions)
      {
        // Overwrites each version's link. For example, a date with Id 7 and Uri "a" leaves every
        // version with OptionDateId 7 and Uri "a".
        model.OptionDateId = optionDateId;
        model.Uri = optionDateUri;
      }
    }

    #endregion

    #region Constructors

    /// <summary>Default constructor</summary>
    public OptionDate() { }

    /// <summary>Construct a new instance using the OnDate property and  the specified values</summary>
    /// <param name="onDate">The initial OnDate property</param>
    /// <param name="isArchived">The initial IsArchived property</param>
    public OptionDate(DateTime onDate, bool isArchived) : base(onDate, isArchived) { }

    /// <summary>Construct a new instance using the OnDate property and  the specified values</summary>
    /// <param name="onDate">The initial OnDate property</param>
    /// <param name="isArchived">The initial IsArchived property</param>
    /// <param name="isLocked">The initial IsLocked property</param>
    public OptionDate(DateTime onDate, bool isArchived, bool isLocked) : base(onDate, isArchived, isLocked) { }

    /// <summary>Construct a new instance using the OnDate property and  the specified values</summary>
    /// <param name="onDate">The initial OnDate property</param>
    /// <param name="isArchived">The initial IsArchived property</param>
    /// <param name="defaultVersion">The initial version uri that should be used as a default</param>
    public OptionDate(DateTime onDate, bool isArchived, string defaultVersion) : base(onDate, isArchived, false, defaultVersion) { }
    
    /// <summary>Construct a new instance using the OnDate property and  the specified values</summary>
    /// <param name="onDate">The initial OnDate property</param>
    /// <param name="isArchived">The initial IsArchived property</param>
    /// <param name="isLocked">The initial IsLocked property</param>
    /// <param name="defaultVersion">The initial version uri that should be used as a default</param>
    public OptionDate(DateTime onDate, bool isArchived, bool isLocked, string defaultVersion) : base(onDate, isArchived, isLocked, defaultVersion) { }
    
    #endregion
  } //End of class

} //End of namespace

/**** [End of File] ****/

using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
  #region FormulaBranch class.
  /// <summary>
  /// A branch of a formula and its versions. COM clients see only the _FormulaBranch interface,
  /// because ClassInterfaceType.None suppresses the generated class interface.
  /// </summary>
  [Serializable]
  [DataContract]
  [Guid("ADB1117A-A34D-47E7-8EA9-9C0E0F5B2FCA")]
  [ComDefaultInterface(typeof(_FormulaBranch))]
  [ClassInterface(ClassInterfaceType.None)]
  [XmlType(Namespace = "java:com.lorvidex.formula")]
  public class FormulaBranch : IEntity<FormulaBranch>, IId, IUri, _FormulaBranch
  {
    private int _Id;
    private int _FormulaId;
    private string _Name;
    private string _Description;
    private DateTime _EffectiveDate;
    private Boolean _IsEnabled;
    private bool _IsDefault;
    private FormulaVersions _Versions = new FormulaVersions();

    private string _Uri;
    /// <summary>
    /// Tag is never serialized and CopyFrom never copies it. Clones and objects filled by FromXml
    /// or FromJson therefore keep their own Tag.
    /// </summary>
    [NonSerialized]
    private object _Tag;

    //--------------------------------------------------------------------------  
    /// <summary>
    /// Serializes this FormulaBranch instance to an XML string.
    /// </summary>
    /// <returns>XML string.</returns> 
    public string ToXml()
    {
      return BaseGlobals.ConvertToXml<FormulaBranch>(this);
    }
    //--------------------------------------------------------------------------  
    /// <summary>
    /// Populates this FormulaBranch instance with the information from an XML string.
    /// </summary>
    /// <param name="xml">XML string to create this object from.</param>
    public void FromXml(string xml)
    {
      // The XML is parsed into a temporary instance and copied in, so this object keeps its
      // identity and its Tag.
      FormulaBranch value = BaseGlobals.ConvertFromXml<FormulaBranch>(xml);
      CopyFrom(value);
    }
    //--------------------------------------------------------------------------  
    /// <summary>
    /// Serializes this FormulaBranch instance to an JSON string.
    /// </summary>
    /// <returns>JSON string.</returns> 
    public string ToJson()
    {
      return BaseGlobals.ConvertToJson<FormulaBranch>(this);
    }
    //--------------------------------------------------------------------------  
    /// <summary>
    /// Populates this FormulaBranch instance with the information from an JSON string.
    /// </summary>
    /// <param name="json">JSON string to create this object from.</param>
    public void FromJson(string json)
    {
      FormulaBranch value = BaseGlobals.ConvertFromJson<FormulaBranch>(json);
      CopyFrom(value);
    }
    //--------------------------------------------------------------------------  
    /// <summary>
    /// Deep copy a klass
    /// </summary>
    /// <returns>A copy of this object.</returns>
    public FormulaBranch Clone()
    {
      FormulaBranch klass = new FormulaBranch();
      CopyTo(klass);

      return klass;
    }
    //--------------------------------------------------------------------------  
    /// <summary>
    /// Copy from an existing branch to this
    /// </summary>
    /// <param name="branch">Branch to copy from.</param>
    public void CopyFrom(FormulaBranch branch)
    {
      this._Id = branch.Id;
      this._FormulaId = branch.FormulaId;
      this._Name = branch.Name;
      this._Description = branch.Description;
      this._EffectiveDate = branch.EffectiveDate;
      this._IsEnabled = branch.IsEnabled;
      this._IsDefault = branch.IsDefault;
      // Reads the derived Uri property, not the raw field, so the copy stores the value
      // FormulaUri.GetBranchUri produced.
      this._Uri = branch.Uri;
      // Versions are cloned so the two branches never share one collection. A source with no
      // versions (null or empty) leaves a new empty collection, so _Versions is never null after a
      // copy.
      this._Versions = branch.HasVersions ? branch.Versions.Clone() : new FormulaVersions();
    }
    //--------------------------------------------------------------------------  
    /// <summary>
    /// Copy to an existing branch from this
    /// </summary>
    /// <param name="branch">Branch to copy to.</param>
    public void CopyTo(FormulaBranch branch)
    {
      // Delegates to the target's CopyFrom, so both directions copy exactly the same fields.
      branch.CopyFrom(this);
    }

    [DataMember, GdmElement]
    public int Id
    {
      get { return _Id; }
      set { _Id = value; }
    }
    [DataMember, GdmElement]
    public int FormulaId
    {
      get { return _FormulaId; }
      set { _FormulaId = value; }
    }
    [DataMember, GdmElement]
    [XmlElement(IsNullable = true)]
    public string Name
    {
      get { return _Name; }
      set { _Name = value; }
    }
    [DataMember, GdmElement]
    [XmlElement(IsNullable = true)]
    public string Description
    {
      get { return _Description; }
      set { _Description = value; }
    }
    [DataMember, GdmElement]
    [XmlElement]
    public DateTime EffectiveDate
    {
      // The value is stored through GetLocalDateTime and read back through
      // GetSerializableDateTime, so the field and what serializers see may differ in form.
      get { return _EffectiveDate.GetSerializableDateTime(); }
      set { _EffectiveDate = value.GetLocalDateTime(); }
    }
    [DataMember, GdmElement]
    [XmlElement]
    public Boolean IsEnabled
    {
      get { return _IsEnabled; }
      set { _IsEnabled = value; }
    }
    [DataMember, GdmElement]
    [XmlElement]
    public bool IsDefault
    {
      get { return _IsDefault; }
      set { _IsDefault = value; }
    }
    [DataMember, GdmElement(GdmElementFlags.Select)]
    [XmlElement]
    public FormulaVersions Versions
    {
      get { return _Versions; }
      set { _Versions = value; }
    }
    [XmlIgnore]
    public bool HasVersions
    {
      // False both when Versions is null and when it is empty.
      get { return _Versions != null && _Versions.Count > 0; }
    }
    [GdmElement]
    [XmlIgnore]
    public string Uri
    {
      // Built from the stored value and the current Name, so reading Uri need not return what was
      // last assigned.
      get { return FormulaUri.GetBranchUri(_Uri, _Name); }
      set { _Uri = value; }
    }

    /// <summary>
    /// Override the ToString  method to return Uri
    /// </summary>
    /// <returns>Value of Uri.</returns>
    public override string ToString() { return Uri; }
    /// <summary>
    /// Get the latest version.
    /// </summary>
    public FormulaVersion GetLatestVersion()
    {
      // Returns null when Versions is null.
      return _Versions?.GetLatest();
    }
    /// <summary>
    /// Validate thsi object
    /// </summary> 
    public void Validate()
    {
      if (_Versions != null)
      {
        for (int i = 0 ; i < _Versions.Count ; ++i)
        {
          FormulaVersion version = _Versions[i];
          // Only unsaved versions (Id 0) without content are dropped. Saved versions stay even
          // when empty.
          if (version.Id == 0 && !version.HasContent)
          {
            // Stepping i back re-checks the item that shifted into this slot. For [empty, empty,
            // C], removing index 0 moves the second empty to index 0, and it is checked next
            // instead of skipped.
            _Versions.RemoveAt(i--);
          }
        }
      }
    }
    /// <summary>
    /// Enforce relations.
    /// </summary>
    public void EnforceRelations()
    {
      // Uses this branch's Id and its derived Uri.
      EnforceRelations(Id, Uri);
    }
    /// <summary>
    /// Enforce relations.
    /// </summary>
    public void EnforceRelations(int branchId, string profileUri)
    {
      if (_Versions != null)
      {
        foreach (FormulaVersion version in _Versions)
        {
          // Overwrites BranchId and Uri on every version. Does nothing when Versions is null.
          version.BranchId = branchId;
          version.Uri = profileUri;
        }
      }
    }

    // Non-serializable members.
    [XmlIgnore]
    public object Tag
    {
      get { return _Tag; }
      set { _Tag = value; }
    }
  }
  #endregion
}

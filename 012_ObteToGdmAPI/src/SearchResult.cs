/*
 * Holds one search response: a numeric kind, origin and total size, plus one nullable collection
 * per result category, serializable to XML, JSON and data-contract formats and exposed to COM
 * through _SearchResult. The criteria constructor creates only the collection that suits the
 * criteria's kind and leaves the rest null, so a null collection marks a category the search did
 * not fill. Clone, CopyTo, FromXml and FromJson all go through CopyFrom. CopyFrom replaces each
 * collection with a Clone() of the source's non-null one. Tag lives only in memory: no serializer
 * writes it, and it is neither copied nor reset.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API {
  [Guid("5A4E9590-D02B-4a5b-B0F7-9FCEB75A04FA")]
  [Serializable]
  [DataContract]
  [ClassInterface(ClassInterfaceType.None)]
  [ComDefaultInterface(typeof(_SearchResult))]
  [XmlType(Namespace = "java:com.lorvidex.view")]
  public class SearchResult : IEntity<SearchResult>, _SearchResult {
    #region Private Fields
    //---------------------------------------------------------------------
    private int _KindId;
    private int _OriginId;
    private int _TotalSize;
    private ModelInfos _ModelInfos;
    private TemplateInfos _TemplateInfos;
    private ModelProperties _ModelProperties;
    private GroupInfos _GroupInfos;
    private Events _Events;
    private AuditInfos _AuditInfos;
    private Notifications _Notifications;
    private ModelPropertyTable _PropertyTable;
    private FormulaModels _FormulaModels;
    private Object _Tag; 
    #endregion

    #region Public Action Methods
    //---------------------------------------------------------------------
    public virtual string ToXml() {
      // Serialization works through the public properties, so KindId is written as the element
      // "Type" and the enum views Kind and Origin are skipped.
      return ObteTo.Gdm.Base.BaseGlobals.ConvertToXml<SearchResult>(this);
    }
    public virtual void FromXml(string xml) {
      // Parses into a temporary instance and then merges it through CopyFrom. Any collection that
      // the XML leaves null keeps its current value here.
      CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromXml<SearchResult>(xml));
    }
    public virtual string ToJson() {
      return ObteTo.Gdm.Base.BaseGlobals.ConvertToJson<SearchResult>(this);
    }
    public virtual void FromJson(string json) {
      // Works the same way as FromXml, through a temporary instance and CopyFrom.
      CopyFrom(ObteTo.Gdm.Base.BaseGlobals.ConvertFromJson<SearchResult>(json));
    }

    /// <summary>
    /// The new instance calls CopyFrom(this), so the clone receives Clone() copies of the
    /// collections instead of the same references.
    /// </summary>
    public SearchResult Clone() {
      SearchResult clone = new SearchResult();
      CopyTo(clone);
      return clone;
    }
    /// <summary>
    /// A null result throws when KindId is read. Scalars are always overwritten, but each
    /// collection is replaced only when the source's is non-null.
    /// </summary>
    public virtual void CopyFrom(SearchResult result) {
      _KindId = result.KindId;
      _OriginId = result.OriginId;
      _TotalSize = result.TotalSize;

      // A null source collection skips the assignment, so this object's own collection stays in
      // place and is not cleared.
      if(result.ModelInfos != null) {
        _ModelInfos = result.ModelInfos.Clone();
      }
      if(result.TemplateInfos != null) {
        _TemplateInfos = result.TemplateInfos.Clone();
      }
      if(result.ModelProperties != null) {
        _ModelProperties = result.ModelProperties.Clone();
      }
      if(result.GroupInfos != null) {
        _GroupInfos = result.GroupInfos.Clone();
      }
      if(result.Events != null) {
        _Events = result.Events.Clone();
      }

      if(result.AuditInfos != null) {
        _AuditInfos = result.AuditInfos.Clone();
      }
      if(result.Notifications != null) {
        _Notifications = result.Notifications.Clone();
      }
      
      if (result.PropertyTable != null) {
        _PropertyTable = result.PropertyTable.Clone();
      }
      
      if(result.FormulaModels != null) {
        _FormulaModels = result.FormulaModels.Clone();
      }
    }
    /// <summary>
    /// Delegates to the target's CopyFrom, so copying rules live in one place.
    /// </summary>
    public virtual void CopyTo(SearchResult result) {
      result.CopyFrom(this);
    }
    #endregion

    #region Public Properties
    //---------------------------------------------------------------------
    [XmlElement("Type")]
    [DataMember(Name = "Type")]
    public int KindId {
      // Kind reads and writes this same field as a SearchKind. Both views always agree, and only
      // this int form is serialized.
      get { return _KindId; }
      set { _KindId = value; }
    }
    [DataMember]
    public int TotalSize {
      get { return _TotalSize; }
      set { _TotalSize = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public ModelInfos ModelInfos {
      get { return _ModelInfos; }
      set { _ModelInfos = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public GroupInfos GroupInfos {
      get { return _GroupInfos; }
      set { _GroupInfos = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public TemplateInfos TemplateInfos {
      get { return _TemplateInfos; }
      set { _TemplateInfos = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public ModelProperties ModelProperties {
      get { return _ModelProperties; }
      set { _ModelProperties = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public Events Events {
      get { return _Events; }
      set { _Events = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public AuditInfos AuditInfos {
      get { return _AuditInfos; }
      set { _AuditInfos = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public Notifications Notifications {
      get { return _Notifications; }
      set { _Notifications = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public ModelPropertyTable PropertyTable {
      get { return _PropertyTable; }
      set { _PropertyTable = value; }
    }
    [XmlElement(IsNullable = true)]
    [DataMember]
    public FormulaModels FormulaModels {
      get { return _FormulaModels; }
      set { _FormulaModels = value; }
    }
    
    [DataMember]
    public int OriginId {
      get { return _OriginId; }
      set { _OriginId = value; }
    }
    
    [XmlIgnore]
    public SearchKind Kind {
      // The cast is unchecked: a stored number with no named SearchKind member still converts
      // without error.
      get { return (SearchKind)_KindId; }
      set { _KindId = (int)value; }
    }
    [XmlIgnore]
    public OriginKind Origin {
      get { return (OriginKind)_OriginId; }
      set { _OriginId = (int)value; }
    }
    [XmlIgnore]
    public object Tag {
      get { return _Tag; }
      set { _Tag = value; }
    }
    #endregion

    #region Private Methods
    //---------------------------------------------------------------------
    private void SetDefaultResult(SearchCriteria criteria) {
      // With null criteria every collection stays null, as with the parameterless constructor.
      if(criteria == null) {
        return;
      }

      // Only one collection is allocated, and KindId and OriginId stay 0. Any kind not listed
      // below leaves every collection null.
      switch (criteria.Kind) {
      // All three model-oriented kinds share the ModelInfos container.
      case SearchKind.Models:
      case SearchKind.GroupModels:
      case SearchKind.GroupConstituents:
        _ModelInfos = new ModelInfos();
        break;
      case SearchKind.ModelProperties:
        _ModelProperties = new ModelProperties();
        break;
      case SearchKind.Groups:
        _GroupInfos = new GroupInfos();
        break;
      case SearchKind.Templates:
        _TemplateInfos = new TemplateInfos();
        break;
      case SearchKind.Events:
        // For event searches the criteria's origin picks the container. For example,
        // EventCriteria.Origin of OriginKind.Group allocates GroupInfos and leaves Events null. A
        // null EventCriteria or any other origin falls back to Events.
        if(criteria.EventCriteria != null) {
          switch(criteria.EventCriteria.Origin) {
          case OriginKind.Model:
            _ModelInfos = new ModelInfos();
            break;
          case OriginKind.Group:
            _GroupInfos = new GroupInfos();
            break;
          default:
            _Events = new Events();
            break;
          }
        } else {
          _Events = new Events();
        }
        break;
      case SearchKind.Auditing:
        _AuditInfos = new AuditInfos();
        break;
      case SearchKind.Notifications:
        _Notifications = new Notifications();
        break;
      case SearchKind.PropertyTable:
        _PropertyTable = new ModelPropertyTable();
        break;
      case SearchKind.FormulaModels:
        _FormulaModels = new FormulaModels();
        break;        
      }
    }
    #endregion

    #region Public Methods
    //---------------------------------------------------------------------
    public void Reset() {
      // Returns the object to the parameterless-constructor state for all serialized data. Tag is
      // not touched here and keeps its value.
      _KindId = 0;
      _OriginId = 0;
      _TotalSize = 0;
      _ModelInfos = null;
      _TemplateInfos = null;
      _ModelProperties = null;
      _GroupInfos = null;
      _Events = null;
      _AuditInfos = null;
      _Notifications = null;
      _PropertyTable = null;
      _FormulaModels = null;
    }
    #endregion

    #region Constructors
    //---------------------------------------------------------------------
    public SearchResult() { }
    /// <summary>
    /// Sets only KindId through the Kind setter, and every collection stays null.
    /// </summary>
    public SearchResult(SearchKind kind) : this() {
      Kind = kind;
    }
    public SearchResult(SearchCriteria criteria) : this() {
      // The criteria decide which collection exists, but not KindId, which stays 0 until it is
      // set.
      SetDefaultResult(criteria);
    }
    #endregion
  }
}

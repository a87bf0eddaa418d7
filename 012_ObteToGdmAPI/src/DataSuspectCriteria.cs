/*
 * Holds a set of search filter values that can be round-tripped through XML or JSON and copied
 * between instances. Every constructor first runs Reset, so all fields start at known defaults and
 * collections start empty, and the overloads then set a single value on top. FromXml and FromJson
 * deserialize a separate instance and pass it to CopyFrom, and Clone reaches the same CopyFrom
 * through CopyTo, so CopyFrom is the single place that decides what a copy contains. The Has
 * properties tell callers which optional parts are filled in. IsEmpty compares serialized XML
 * against a freshly constructed instance.
 */
namespace ObteTo.Gdm.API;
using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;

/// <summary>
/// Specification for database search.
/// </summary>
[Guid("BA1A0F86-6E17-48D1-8B40-57CF4E4BA133")]
[ComDefaultInterface(typeof(_DataSuspectCriteria))]
[ClassInterface(ClassInterfaceType.None)]
[XmlType(Namespace="java:com.lorvidex.dataquality")]
[Serializable]
[DataContract]
public class DataSuspectCriteria : IEntity<DataSuspectCriteria>, IReplicable, ICustomCriteria, ISimpleCriteria, _DataSuspectCriteria
    {
    private String _Dataset;
    private String _Code;
    private String _Version;
    private String _Property;
    private String _Uri;
    private String _TestName;
    private DateTime _ObsIndexFrom;
    private DateTime _ObsIndexTo;
    private int _Status;
    private int _CheckId;
    private Boolean _MyTeam;
    /// <summary>
    /// May be null, or may hold a collection; HasUris treats both null and a zero-count collection
    /// as having no URIs.
    /// </summary>
    private StringCollection _Uris;
    private String _Expression;
    /// <summary>
    /// Not kept null by Reset or CopyFrom, which always put an empty PropertyItems here when there
    /// is nothing to copy. A caller can still set null through the property.
    /// </summary>
    private PropertyItems _CustomCriteria;
    private Boolean _Custom;
    private String _ModifiedRange;
    private DateTime _ModifiedFrom;
    private DateTime _ModifiedTo;
    private String _ModifiedBy;
    private SortColumns _SortOrder;
    private Boolean _StrictMatch;
    private Object _Tag;

    #region IReplicable

    /// <summary>
    /// Converts to Xml format.
    /// </summary>
    /// <returns></returns>
    public virtual String ToXml()
        {
        return BaseGlobals.ConvertToXml(this);
        }

    /// <summary>
    /// Constructs observation from XML format.
    /// </summary>
    /// <param name="xml"></param>
    public virtual void FromXml(String xml)
        {
        // The current object keeps its identity. Its fields are overwritten from the deserialized
        // copy, but Tag stays as it was because CopyFrom does not copy it.
        CopyFrom(BaseGlobals.ConvertFromXml<DataSuspectCriteria>(xml));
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
        CopyFrom(BaseGlobals.ConvertFromJson<DataSuspectCriteria>(json));
        }

    #endregion IReplicable

    #region IEntity

    /// <inheritdoc/>
    public DataSuspectCriteria Clone()
        {
        // The new instance's constructor runs Reset first. Then every field that CopyFrom handles
        // is overwritten, and Tag is left null.
        DataSuspectCriteria copy = new DataSuspectCriteria();
        CopyTo(copy);
        return copy;
        }

    /// <summary>
    /// Copies the value of a <a href="DataSuspectCriteria.html">DataSuspectCriteria</a> object to the current <a href="DataSuspectCriteria.html">DataSuspectCriteria</a> object.
    /// </summary>
    /// <param name="criteria">A <a href="DataSuspectCriteria.html">DataSuspectCriteria</a> object to copy values from.</param>
    public virtual void CopyFrom(DataSuspectCriteria criteria)
        {
        _Dataset = criteria.Dataset;
        _Code = criteria.Code;
        _Version = criteria.Version;
        _Property = criteria.Property;
        _TestName = criteria.TestName;
        // Status is stored as its integer value, so StatusAsInt and Status on this object both
        // read back the same number.
        _Status = (int) criteria.Status;
        _Uri = criteria.Uri;
        _ObsIndexFrom = criteria.ObsIndexFrom;
        _ObsIndexTo = criteria.ObsIndexTo;
        _CheckId = criteria.CheckId;
        _MyTeam = criteria.MyTeam;
        // URIs are cloned only when the source has at least one. A source holding an empty,
        // non-null collection therefore produces null here, not an empty collection.
        _Uris = criteria.HasUris ? criteria.Uris.Clone() : null;
        _Expression = criteria.Expression;
        _ModifiedRange = criteria.ModifiedRange;
        _ModifiedFrom = criteria.ModifiedFrom;
        _ModifiedTo = criteria.ModifiedTo;
        _ModifiedBy = criteria.ModifiedBy;
        _StrictMatch = criteria.StrictMatch;
        _Custom = criteria.Custom;
        _QualityType = (int) criteria.QualityType;
        // Both collection members are cloned, so later edits to the source do not show up in the
        // copy. A null on the source becomes a new empty instance here.
        _CustomCriteria = criteria.CustomCriteria is not null ? criteria.CustomCriteria.Clone() : new PropertyItems();
        // Same rule as CustomCriteria: the sort columns are cloned, and a null source gives an
        // empty SortColumns.
        _SortOrder = criteria.SortOrder is not null ? criteria.SortOrder.Clone() : new SortColumns();
        }

    /// <summary>
    /// Copies values from ths current <a href="DataSuspectCriteria.html">DataSuspectCriteria</a> object to the target <a href="DataSuspectCriteria.html">DataSuspectCriteria</a> object.
    /// </summary>
    /// <param name="criteria">The target <a href="DataSuspectCriteria.html">DataSuspectCriteria</a> object.</param>
    public virtual void CopyTo(DataSuspectCriteria criteria)
        {
        criteria.CopyFrom(this);
        }

    #endregion IEntity

    #region public properties

    /// <inheritdoc/>
    [XmlElement("DataSet", IsNullable = true)]
    [DataMember]
    public String Dataset
        {
        get { return _Dataset; }
        set { _Dataset = value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    public String Code
        {
        get { return _Code; }
        set { _Code = value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    public String Version
        {
        get { return _Version; }
        set { _Version = value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    public String Property
        {
        get { return _Property; }
        set { _Property = value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    public String Uri
        {
        get { return _Uri; }
        set { _Uri = value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    public String TestName
        {
        get { return _TestName; }
        set { _TestName = value; }
        }

    /// <inheritdoc/>
    [XmlElement("Status")]
    [DataMember(Name = "Status")]
    public int StatusAsInt
        {
        get { return _Status; }
        set { _Status = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    public SuspectStatus Status { get { return (SuspectStatus) _Status; } set { _Status = (int) value; } }

    /// <inheritdoc/>
    [XmlElement(IsNullable = false)]
    [DataMember]
    public DateTime ObsIndexFrom 
        {
        // The stored value passes through GetLocalDateTime on set and GetSerializableDateTime on
        // get. What a caller reads back can therefore differ from the raw field.
        get { return _ObsIndexFrom.GetSerializableDateTime(); }
        set { _ObsIndexFrom = value.GetLocalDateTime(); }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = false)]
    [DataMember]
    public DateTime ObsIndexTo 
        {
        get { return _ObsIndexTo.GetSerializableDateTime(); }
        set { _ObsIndexTo = value.GetLocalDateTime(); }
        }

    /// <inheritdoc/>
    [DataMember]
    public int CheckId
        {
        get { return _CheckId; }
        set { _CheckId = value; }
        }

    /// <inheritdoc/>
    [DataMember]
    public Boolean MyTeam
        {
        get { return _MyTeam; }
        set { _MyTeam = value; }
        }

    /// <summary>
    /// Type of QualityCheck it is. Search criteria uses this to determine what type to look for.
    /// </summary>
    [XmlElement("QualityType")]
    [DataMember(Name = "QualityType")]
    public int QualityTypeAsInt
        {
        get { return _QualityType; }
        set { _QualityType = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    public QualityCheckType QualityType
        {
        get { return (QualityCheckType) _QualityType; }
        set { _QualityType = (int) value; }
        }

    /// <inheritdoc/>
    [XmlElement(IsNullable = true)]
    [DataMember]
    public StringCollection Uris
        {
        get { return _Uris; }
        set { _Uris = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    [XmlElement(IsNullable=true)]
    [DataMember]
    public String Expression
        {
        get { return _Expression; }
        set { _Expression = value; }
        }
    
    /// <inheritdoc/>
    [XmlIgnore]
    [XmlElement(IsNullable=true)]
    [DataMember]
    public String ModifiedRange
        {
        get { return _ModifiedRange; }
        set { _ModifiedRange = value; }
        }

    /// <inheritdoc/>
    [XmlElement("TestTimeFrom", IsNullable=false)]
    [DataMember(Name = "TestTimeFrom")]
    public DateTime ModifiedFrom 
        {
        get { return _ModifiedFrom.GetSerializableDateTime(); }
        set { _ModifiedFrom = value.GetLocalDateTime(); }
        }

    /// <inheritdoc/>
    [XmlElement("TestTimeTo", IsNullable=false)]
    [DataMember(Name = "TestTimeTo")]
    public DateTime ModifiedTo 
        {
        get { return _ModifiedTo.GetSerializableDateTime(); }
        set { _ModifiedTo = value.GetLocalDateTime(); }
        }

    /// <inheritdoc/>
    [XmlElement("AllocatedTo", IsNullable = true)]
    [DataMember(Name="AllocatedTo")]
    public String ModifiedBy
        {
        get { return _ModifiedBy; }
        set { _ModifiedBy = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    [DataMember]
    public Boolean Custom
        {
        get { return _Custom; }
        set { _Custom = value; }
        }

    /// <summary>
    /// Contains List of key items that represent criteria for properties
    /// </summary>
    [XmlIgnore]
    [XmlElement(IsNullable = true)]
    [DataMember]
    public PropertyItems CustomCriteria
        {
        get { return _CustomCriteria; }
        set { _CustomCriteria = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    [XmlElement(IsNullable=true)]
    [DataMember]
    public SortColumns SortOrder
        {
        get { return _SortOrder; }
        set { _SortOrder = value; }
        }

    /// <inheritdoc/>
    [XmlIgnore]
    [DataMember]
    public Boolean StrictMatch
        {
        get { return _StrictMatch; }
        set { _StrictMatch = value; }
        }
    #endregion

    #region IReplicable
    /// <inheritdoc/>
    [XmlIgnore]
    public Object Tag { get { return _Tag; } set { _Tag = value; } }
    #endregion IReplicable

    #region ISearchCriteria2
    /// <inheritdoc/>
    public Boolean HasUris { get { return (_Uris is not null) && (_Uris.Count > 0); } }

    /// <inheritdoc/>
    public Boolean HasExpression { get { return !String.IsNullOrEmpty(Strings.Trim(_Expression)); } }

    /// <inheritdoc/>
    public Boolean HasCustomCriteria { get { return (_CustomCriteria is not null) && (_CustomCriteria.Count > 0); } }

    /// <inheritdoc/>
    public Boolean HasSortOrder
        {
        // Null and a zero-count SortColumns are treated the same, since Reset, ResetSortOrder and
        // CopyFrom all produce an empty instance rather than null.
        get { return (_SortOrder is not null) && (_SortOrder.Count > 0); }
        }

    /// <inheritdoc/>
    public Boolean IsEmpty()
        {
        // Emptiness is decided by a case-insensitive comparison of this object's XML with the XML
        // of a new DataSuspectCriteria, so members ignored by XML do not affect the result.
        return String.Compare(ToXml(), new DataSuspectCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
        }

    /// <inheritdoc/>
    public void Reset()
        {
        // Tag is not touched here, so Reset clears the search values but keeps whatever the caller
        // attached.
        _Dataset = null;
        _Code = null;
        _Version = null;
        _Property = null;
        _Uri = null;
        _TestName = null;
        // Status returns to Unspecified, which is also the value a new instance reads through
        // Status.
        _Status = (int) SuspectStatus.Unspecified;
        _CheckId = 0;
        _MyTeam = false;
        // Reset makes Uris null, unlike CustomCriteria and SortOrder, which are replaced with new
        // empty collections.
        _Uris = null;
        _ModifiedBy = null;
        _Expression = null;
        _CustomCriteria = new PropertyItems();
        _SortOrder = new SortColumns();
        _Custom = false;
        _ModifiedBy = null;
        _StrictMatch = false;
        _QualityType = (int) QualityCheckType.Unspecified;
        // The date fields and ModifiedRange are cleared last through ResetRange, so that method
        // stays the single place that defines an unset range.
        ResetRange();
        }

    /// <inheritdoc/>
    public void ResetRange()
        {
        _ModifiedRange = null;
        // Writes go straight to the fields, skipping the setters' GetLocalDateTime conversion, so
        // each field holds the default DateTime value.
        _ModifiedFrom = new DateTime();
        _ModifiedTo = new DateTime();
        _ObsIndexFrom = new DateTime();
        _ObsIndexTo = new DateTime();
        }

    /// <inheritdoc/>
    public void ResetSortOrder()
        {
        // Replaces the sort columns with a new empty instance. Any SortColumns a caller still
        // holds from the getter is left unchanged and detached.
        _SortOrder = new SortColumns();
        }
    #endregion ISearchCriteria2

    /// <summary>
    /// The field initializer runs before the constructor body, and Reset then writes the same
    /// Unspecified value again.
    /// </summary>
    private int _QualityType = (int) QualityCheckType.Unspecified;

    #region Constructors/Destructor
    /// <summary>
    /// Class constructor.
    /// </summary>
    public DataSuspectCriteria() { Reset(); }

    /// <summary>
    /// Gets the universe of a search.
    /// </summary>
    /// <param name="expression"></param>
    public DataSuspectCriteria(String expression) : this() { _Expression = expression; }

    /// <summary>
    /// Gets the universe of an action.
    /// </summary>
    /// <param name="action"></param>
    public DataSuspectCriteria(SuspectActionStatus action) : this() { _Status = (int) action; }

    /// <summary>
    /// Gets the criteria of search.
    /// </summary>
    /// <param name="criteria"></param>
    public DataSuspectCriteria(PropertyItems criteria) : this() { _CustomCriteria = criteria; _Custom = true; }
    #endregion Constructors/Destructor
    }

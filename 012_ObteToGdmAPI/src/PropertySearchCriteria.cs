/*
 * Holds the settings of a search over model properties: template, expression, model URIs, property
 * filters, sort order and modified/effective date ranges. Every constructor goes through Reset, so
 * a new instance starts with empty collections and default dates, not nulls. XML and JSON round
 * trips deserialize into a temporary instance and then pull its values in through CopyFrom, which
 * Clone and CopyTo also use. IsEmpty compares the instance's own XML with that of a freshly reset
 * instance. Tag is set only through its property and is never copied, reset or written to XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Runtime.Serialization;

namespace ObteTo.Gdm.API
{
	/// <summary>
	/// The class is exposed to COM with a fixed GUID and no generated class interface, so COM
	/// clients see it through _PropertySearchCriteria. The XmlType attribute sets the XML namespace
	/// its elements are written under.
	/// </summary>
	[Serializable()]
	[DataContract()]
	[System.Xml.Serialization.XmlTypeAttribute(Namespace = "java:com.lorvidex.gdm.template.core")]
	[Guid("FC75EE65-C5F6-4fbc-AC93-AF307A85DC3B"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(global::ObteTo.Gdm.API._PropertySearchCriteria))]
	public class PropertySearchCriteria : ObteTo.Gdm.Base.IEntity<PropertySearchCriteria>, ObteTo.Gdm.Base.IReadOnlyEntity<PropertySearchCriteria>, ObteTo.Gdm.Base.ICloneable<PropertySearchCriteria>, ObteTo.Gdm.Base.ICopyable<PropertySearchCriteria>, ObteTo.Gdm.Base.IReplicable, ObteTo.Gdm.Base.ICustomCriteria, ObteTo.Gdm.Base.ISimpleCriteria, _PropertySearchCriteria
	{
        #region Members

        private string _TemplateCode;

        private string _Expression;

        private Boolean _OnlyModels;

        private Boolean _IsView;

        /// <summary>
        /// The first entry of this collection is what ModelUri reads and writes.
        /// </summary>
        private StringCollection _ModelUris;

        private string _CollectionProperty;

        private string _DatasetPackageCode;

        private PropertyItems _Properties;

        private SortColumns _SortOrder;

        private Boolean _Custom;

        private Boolean _StrictMatch;

        /// <summary>
        /// The four date fields hold whatever CoreGlobals.GetLocalDateTime returned in the setters.
        /// They are not the raw values that were assigned.
        /// </summary>
        private DateTime _ModifiedFrom;

        private DateTime _ModifiedTo;

        private string _ModifiedRange;

        private string _ModifiedBy;

        private string _ModifiedReason;

        private DateTime _EffectiveFrom;

        private DateTime _EffectiveTo;

        private string _EffectiveRange;

        private Boolean _SearchVersions;

        /// <summary>
        /// A caller-owned value that CopyFrom, Reset and XML serialization all leave out.
        /// </summary>
        private object _Tag;

        #endregion

        #region Methods

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Deserializes into a separate instance and copies its values into this one. The
            // object identity stays the same, and Tag is kept.
            this.CopyFrom(BaseGlobals.ConvertFromXml<PropertySearchCriteria>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<PropertySearchCriteria>(json));
        }

        public PropertySearchCriteria Clone()
        {
            // The constructor resets the new instance first, so CopyTo only needs to overwrite
            // what it copies.
            PropertySearchCriteria criteria = new PropertySearchCriteria();
            this.CopyTo(criteria);
            return criteria;
        }

        public virtual void CopyFrom(PropertySearchCriteria criteria)
        {
            // Scalars and ModelUris are assigned as they come from the source. Properties and
            // SortOrder are replaced by their Clone() results instead. A null source collection
            // becomes a new empty one, so after a copy neither is null.
            _TemplateCode = criteria.TemplateCode;
            _Expression = criteria.Expression;
            _ModelUris = criteria.ModelUris;
            _CollectionProperty = criteria.CollectionProperty;
            _DatasetPackageCode = criteria.DatasetPackageCode;
            _OnlyModels = criteria.OnlyModels;
            _Custom = criteria.Custom;
            _IsView = criteria.IsView;
            _StrictMatch = criteria.StrictMatch;
            _ModifiedBy = criteria.ModifiedBy;
            _ModifiedFrom = criteria.ModifiedFrom;
            _ModifiedTo = criteria.ModifiedTo;
            _ModifiedRange = criteria.ModifiedRange;
            _EffectiveFrom = criteria.EffectiveFrom;
            _EffectiveTo = criteria.EffectiveTo;
            _EffectiveRange = criteria.EffectiveRange;
            _ModifiedReason = criteria.ModifiedReason;
            _SearchVersions = criteria.SearchVersions;

            if (criteria.Properties != null)
                _Properties = criteria.Properties.Clone();
            else
                _Properties = new PropertyItems();

            if (criteria.SortOrder != null)
                _SortOrder = criteria.SortOrder.Clone();
            else
                _SortOrder = new SortColumns();
        }

        public virtual void CopyTo(PropertySearchCriteria criteria)
        {
            // Delegates to the target's CopyFrom, so an override on the target's type decides how
            // it is filled.
            criteria.CopyFrom(this);
        }

        public static IEnumerable<SortColumn> GetApplicableSortOrder()
        {
            return SearchCriteria.GetSortColumns(SearchKind.ModelProperties);
        }

        public static IEnumerable<SortColumn> GetDefaultSortOrder()
        {
            // Same column set as GetApplicableSortOrder, filtered to the columns whose Enabled
            // flag is set.
            return SearchCriteria.GetSortColumns(SearchKind.ModelProperties).Where(p => p.Enabled);
        }
        #endregion

        #region Properties

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string TemplateCode
        {
            get { return _TemplateCode; }
            set { _TemplateCode = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string Expression
        {
            get { return _Expression; }
            set { _Expression = value; }
        }

        /// <summary>
        /// Explicit ICustomCriteria member that routes to Properties, so both names read and write
        /// the same field.
        /// </summary>
        PropertyItems ICustomCriteria.CustomCriteria
        {
            get { return Properties; }
            set { Properties = value; }
        }
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        [DataMember()]
        public bool OnlyModels
        {
            get { return _OnlyModels; }
            set { _OnlyModels = value; }
        }

        [DataMember()]
        public bool IsView
        {
            get { return _IsView; }
            set { _IsView = value; }
        }

        [DataMember()]
        public bool Custom
        {
            get { return _Custom; }
            set { _Custom = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public SortColumns SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

        [DataMember()]
        public bool StrictMatch
        {
            get { return _StrictMatch; }
            set { _StrictMatch = value; }
        }

        [XmlIgnore()]
        [DataMember()]
        public string ModelUri
        {
            // Returns null when the collection is null or empty. Otherwise it returns the first
            // entry, whatever follows it.
            get
            {
                if (_ModelUris != null && _ModelUris.Count > 0)
                    return _ModelUris[0];
                else
                    return null;
            }
            // Creates the collection if it is missing, then overwrites entry 0 or appends when the
            // collection is empty. Example: ["a","b"] with "c" assigned becomes ["c","b"]; an
            // empty collection becomes ["c"].
            set
            {
                if (_ModelUris == null)
                    _ModelUris = new StringCollection();

                if (_ModelUris.Count > 0)
                    _ModelUris[0] = value;
                else
                    _ModelUris.Add(value);
            }
        }

        /// <summary>
        /// Writes ModelUri to the XML in its place. On reading the value is left to ModelUris,
        /// which holds it as its first entry, so it is not added a second time.
        /// </summary>
        [XmlElement("ModelUri", IsNullable = true)]
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public string ModelUriXml
        {
            get { return ModelUri; }
            set { }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public StringCollection ModelUris
        {
            get { return _ModelUris; }
            set { _ModelUris = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string CollectionProperty
        {
            get { return _CollectionProperty; }
            set { _CollectionProperty = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string DatasetPackageCode
        {
            get { return _DatasetPackageCode; }
            set { _DatasetPackageCode = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }

        [XmlIgnore()]
        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string ModifiedRange
        {
            get { return _ModifiedRange; }
            set { _ModifiedRange = value; }
        }

        [XmlIgnore()]
        [XmlElement(IsNullable = false)]
        [DataMember()]
        public DateTime ModifiedFrom
        {
            // The getter passes the stored value through CoreGlobals.GetSerializableDateTime, and
            // the setter passes incoming values through GetLocalDateTime. Reading back can
            // therefore give a different DateTime than the one assigned. The same pattern applies
            // to ModifiedTo, EffectiveFrom and EffectiveTo.
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedFrom); }
            set { _ModifiedFrom = CoreGlobals.GetLocalDateTime(value); }
        }

        [XmlIgnore()]
        [XmlElement(IsNullable = false)]
        [DataMember()]
        public DateTime ModifiedTo
        {
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedTo); }
            set { _ModifiedTo = CoreGlobals.GetLocalDateTime(value); }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string ModifiedReason
        {
            get { return _ModifiedReason; }
            set { _ModifiedReason = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember()]
        public string EffectiveRange
        {
            get { return _EffectiveRange; }
            set { _EffectiveRange = value; }
        }

        [XmlElement(IsNullable = false)]
        [DataMember()]
        public DateTime EffectiveFrom
        {
            get { return CoreGlobals.GetSerializableDateTime(_EffectiveFrom); }
            set { _EffectiveFrom = CoreGlobals.GetLocalDateTime(value); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember()]
        public DateTime EffectiveTo
        {
            get { return CoreGlobals.GetSerializableDateTime(_EffectiveTo); }
            set { _EffectiveTo = CoreGlobals.GetLocalDateTime(value); }
        }

        [DataMember]
        public bool SearchVersions {
            get { return _SearchVersions; }
            set { _SearchVersions = value; }
        }

        [XmlIgnore()]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        #region Read-only properties

        public bool HasExpression
        {
            // The expression counts as present only if it is still non-empty after Strings.Trim.
            get { return (!string.IsNullOrEmpty(Strings.Trim(_Expression))); }
        }

        bool ICustomCriteria.HasCustomCriteria
        {
            // Explicit ICustomCriteria member that routes to HasProperties.
            get { return HasProperties; }
        }

        public bool HasProperties
        {
            // False both when Properties is null and when it is empty. The constructor that takes
            // a PropertyItems can leave it null.
            get { return _Properties != null && _Properties.Count > 0; }
        }

        public bool HasModelUris
        {
            get { return _ModelUris != null && _ModelUris.Count > 0; }
        }

        public bool HasSortOrder
        {
            get { return _SortOrder != null && _SortOrder.Count > 0; }
        }

        #endregion

        public bool IsEmpty()
        {
            // Serializes this instance and a freshly reset one, then compares the two strings
            // ordinally, ignoring case. Only members that reach the XML can make the result false,
            // so Tag never does.
            return string.Compare(this.ToXml(), new PropertySearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        public void Reset()
        {
            _TemplateCode = null;
            _Expression = null;
            _OnlyModels = false;

            // Collections are recreated empty rather than nulled, so callers can add to them right
            // away while the Has* properties still read false.
            _ModelUris = new StringCollection();
            _CollectionProperty = null;
            _DatasetPackageCode = null;
            _Properties = new PropertyItems();
            _SortOrder = new SortColumns();

            _IsView = false;
            _Custom = false;
            _StrictMatch = false;

            _ModifiedBy = null;
            _ModifiedReason = null;
            _SearchVersions = false;

            // The date ranges are cleared last, through the same method that callers can use to
            // clear only the ranges.
            ResetRange();
        }

        public void ResetRange()
        {
            _ModifiedRange = null;
            // new DateTime() is DateTime.MinValue. It is assigned straight to the fields, without
            // the conversion the property setters apply.
            _ModifiedFrom = new DateTime();
            _ModifiedTo = new DateTime();

            _EffectiveRange = null;
            _EffectiveFrom = new DateTime();
            _EffectiveTo = new DateTime();           
        }

        public void ResetSortOrder()
        {
            // Replaces the column list with a new empty one rather than clearing the existing
            // object, so any SortColumns a caller still holds is left untouched.
            _SortOrder = new SortColumns();
        }

        public PropertySearchCriteria()
        {
            // Every other constructor chains here first, so the reset defaults apply before any
            // arguments are stored.
            this.Reset();
        }

        public PropertySearchCriteria(string code, string expression, bool isView)
            : this()
        {
            _TemplateCode = code;
            _Expression = expression;
            _IsView = isView;
        }

        public PropertySearchCriteria(string code, bool onlyModels, bool isView)
            : this()
        {
            _TemplateCode = code;
            _OnlyModels = onlyModels;
            _IsView = isView;
        }

        public PropertySearchCriteria(string code, PropertyItems properties, bool isView, bool custom)
            : this() {
            _TemplateCode = code;
            // The given collection is stored as is, not cloned. A null argument leaves Properties
            // null.
            _Properties = properties;
            _IsView = isView;
            _Custom = custom;
        }

		public PropertySearchCriteria(bool isView, bool custom)
            : this() {			
            // The template code and expression stay null from Reset, so only the two flags differ
            // from a default instance.
            _IsView = isView;
            _Custom = custom;
        }
    }
}

namespace ObteTo.Gdm.API
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;
    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    

    /// <summary>
    /// Represents search criteria used to filter models.
    /// </summary>
    [Guid("1D6532EB-9D50-4c50-BCC8-49CC852B236A")]
    [ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_ModelSearchCriteria))]
    [Serializable()]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    [DataContract]
    public class ModelSearchCriteria : IEntity<ModelSearchCriteria>, IReadOnlyEntity<ModelSearchCriteria>,
        ICloneable<ModelSearchCriteria>, ICopyable<ModelSearchCriteria>, IReplicable, ICustomCriteria, ISimpleCriteria, _ModelSearchCriteria
    {
        /// <summary>
        /// Every field must be handled in both CopyFrom and Reset. _Tag is the only one that
        /// neither of them touches, so it is not part of what is copied, cloned, reset or
        /// serialized.
        /// </summary>
        private string _Category;
        private string _Code;
        private string _Name;
        private string _TypeCode;
        private string _Description;
        private string _IdentityTypeCode;
        private string _ProfileName;
        private string _ProfileTypeCode;
        private string _CurrencyProvider;
        private string _Currency;
        private string _TimeZone;
        private string _Unit;
        private string _VersionName;
        private string _VersionSource;
        private string _VersionResource;
        private int _VersionTypeId;
        private string _ModifiedBy;
        private DateTime _ModifiedFrom;
        private DateTime _ModifiedTo;
        private string _ModifiedReason;
        private string _GroupCode;
        private string _TemplateCode;
        private string _SupplierCode;
        private string _ContentCode;
        private string _DataPackageCode;
        private string _DatasetPackageCode;
        private string _LinkTypeCode;
        private string _QuotingCalendarCode;
        private string _RolloverCalendarCode;
        private string _Expression;
        private string _Alias;
        private string _Formula;
        private int _SampleOf;
        private bool _Custom;
        private FormulaSearchOption _FormulaOptions;
        private PropertyItems _CustomCriteria;
        private SortColumns _SortOrder;
        private string _ModifiedRange;
        private bool _StrictMatch;
        private object _Tag;

        #region Simple Serialization

        /// <summary>
        /// Serializes this instance into Xml.
        /// </summary>
        /// <returns>A string of serialized Xml.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Deserializes the specified xml into this instance.
        /// </summary>
        /// <param name="xml">The Xml.</param>
        public virtual void FromXml(string xml)
        {
            // The XML is parsed into a separate instance and then copied field by field, so this
            // object keeps its identity and its Tag. CopyFrom replaces every other field,
            // including fields missing from the XML, with whatever the parsed instance holds.
            this.CopyFrom(BaseGlobals.ConvertFromXml<ModelSearchCriteria>(xml));
        }

        /// <summary>
        /// Serializes this instance into json.
        /// </summary>
        /// <returns>A string of serialized json.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Deserializes the specified json into this instance.
        /// </summary>
        /// <param name="json">The json string.</param>
        public virtual void FromJson(string json)
        {
            // This works the same way as FromXml. Deserializing into a temporary and then calling
            // CopyFrom keeps the reference and the Tag of the current object.
            this.CopyFrom(BaseGlobals.ConvertFromJson<ModelSearchCriteria>(json));
        }
        #endregion

        #region ICloneable

        /// <summary>
        /// Creates a new object that is a copy of the current instance.
        /// </summary>
        /// <returns>
        /// A new object that is a copy of this instance.
        /// </returns>
        public ModelSearchCriteria Clone()
        {
            // The new instance runs Reset first, and CopyTo then overwrites it. The clone's Tag
            // stays null because CopyFrom never copies Tag.
            var i = new ModelSearchCriteria();
            this.CopyTo(i);
            return i;
        }

        /// <summary>
        /// Copies the values of the specified object to another.
        /// </summary>
        /// <param name="criteria">The object to copy from.</param>
        public virtual void CopyFrom(ModelSearchCriteria criteria)
        {
            // The source is read through its public properties, so a null criteria throws
            // NullReferenceException on this first line. ModifiedFrom and ModifiedTo arrive as
            // their getters return them and go straight into the fields without passing through
            // the setters.
            _Category = criteria.Category;
            _Code = criteria.Code;
            _Name = criteria.Name;
            _TypeCode = criteria.TypeCode;
            _Description = criteria.Description;
            _IdentityTypeCode = criteria.IdentityTypeCode;
            _ProfileName = criteria.ProfileName;
            _ProfileTypeCode = criteria.ProfileTypeCode;
            _QuotingCalendarCode = criteria.QuotingCalendarCode;
            _RolloverCalendarCode = criteria.RolloverCalendarCode;
            _CurrencyProvider = criteria.CurrencyProvider;
            _Currency = criteria.Currency;
            _Unit = criteria.Unit;
            _TimeZone = criteria.TimeZone;
            _VersionName = criteria.VersionName;
            _VersionSource = criteria.VersionSource;
            _VersionResource = criteria.VersionResource;
            _VersionTypeId = criteria.VersionTypeId;
            _ModifiedBy = criteria.ModifiedBy;
            _ModifiedFrom = criteria.ModifiedFrom;
            _ModifiedTo = criteria.ModifiedTo;
            _ModifiedRange = criteria.ModifiedRange;
            _ModifiedReason = criteria.ModifiedReason;
            _GroupCode = criteria.GroupCode;
            _TemplateCode = criteria.TemplateCode;
            _SupplierCode = criteria.SupplierCode;
            _ContentCode = criteria.ContentCode;
            _DataPackageCode = criteria.DataPackageCode;
            _DatasetPackageCode = criteria.DatasetPackageCode;
            _FormulaOptions = criteria.FormulaOptions;
            _LinkTypeCode = criteria.LinkTypeCode;
            _Alias = criteria.Alias;
            _Formula = criteria.Formula;
            _Expression = criteria.Expression;
            _SampleOf = criteria.SampleOf;
            _Custom = criteria.Custom;
            _StrictMatch = criteria.StrictMatch;
            // The collections are cloned so that the two instances never share a list. A null
            // source collection becomes an empty one, so after CopyFrom both collections are
            // always non-null.
            _CustomCriteria = criteria.CustomCriteria != null ? criteria.CustomCriteria.Clone() : new PropertyItems();
            _SortOrder = criteria.SortOrder != null ? criteria.SortOrder.Clone() : new SortColumns();
        }

        /// <summary>
        /// Copies the values of the current instance to another object.
        /// </summary>
        /// <param name="criteria">The object to copy to.</param>
        public virtual void CopyTo(ModelSearchCriteria criteria)
        {
            // This delegates to the target's CopyFrom, so an override of CopyFrom on the target's
            // type decides what is copied.
            criteria.CopyFrom(this);
        }

        #endregion

        #region Static Methods

        /// <summary>
        /// Gets sortable columns for search criteria.
        /// </summary>
        /// <returns>A list of sortable columns.</returns>
        public static IEnumerable<SortColumn> GetApplicableSortOrder()
        {
            return SearchCriteria.GetSortColumns(SearchKind.Models);
        }

        /// <summary>
        /// Gets the default sort order for search criteria.
        /// </summary>
        /// <returns>A list of default sorted columns.</returns>
        public static IEnumerable<SortColumn> GetDefaultSortOrder()
        {
            // The default order is the subset of applicable columns that are flagged Enabled. It
            // is recomputed on every call, and its order matches GetApplicableSortOrder.
            return SearchCriteria.GetSortColumns(SearchKind.Models).Where(p => p.Enabled);
        }
        #endregion

        #region Members

        /// <summary>
        /// Gets or sets the category name (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        /// <summary>
        /// Gets or sets the code of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// Gets or sets the short name of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the long name of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Gets or sets the type of the model.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string TypeCode
        {
            get { return _TypeCode; }
            set { _TypeCode = value; }
        }

        /// <summary>
        /// Gets or sets the ontological type of the model (wildcards * and ? are permitted).
        /// </summary>
        /// <remarks>Ontological type code defines what the actual data is.
        /// Examples: Investment style, country, industry, P/E ratio.
        /// </remarks>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string IdentityTypeCode
        {
            get { return _IdentityTypeCode; }
            set { _IdentityTypeCode = value; }
        }

        /// <summary>
        /// Gets or sets the name of the data profile (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string ProfileName
        {
            get { return _ProfileName; }
            set { _ProfileName = value; }
        }

        /// <summary>
        /// Gets or sets the profile type code (separate multiple types with commas).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string ProfileTypeCode
        {
            get { return _ProfileTypeCode; }
            set { _ProfileTypeCode = value; }
        }

        /// <summary>
        /// Gets or sets the quoting calendar code.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string QuotingCalendarCode
        {
            get { return _QuotingCalendarCode; }
            set { _QuotingCalendarCode = value; }
        }

        /// <summary>
        /// Gets or sets the rollover calendar code.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string RolloverCalendarCode
        {
            get { return _RolloverCalendarCode; }
            set { _RolloverCalendarCode = value; }
        }

        /// <summary>
        /// Gets or sets the currency provider (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string CurrencyProvider
        {
            get { return _CurrencyProvider; }
            set { _CurrencyProvider = value; }
        }

        /// <summary>
        /// Gets or sets the currency (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Currency
        {
            get { return _Currency; }
            set { _Currency = value; }
        }

        /// <summary>
        /// Gets or sets the unit (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Unit
        {
            get { return _Unit; }
            set { _Unit = value; }
        }

        /// <summary>
        /// Gets or sets the name of the timezone that data is applicable to.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string TimeZone
        {
            get { return _TimeZone; }
            set { _TimeZone = value; }
        }

        /// <summary>
        /// Gets or sets the dataset version name (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string VersionName
        {
            get { return _VersionName; }
            set { _VersionName = value; }
        }

        /// <summary>
        /// Gets or sets the dataset version source of data (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string VersionSource
        {
            get { return _VersionSource; }
            set { _VersionSource = value; }
        }

        /// <summary>
        /// Gets or sets the dataset version resource of data (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string VersionResource
        {
            get { return _VersionResource; }
            set { _VersionResource = value; }
        }

        /// <summary>
        /// Gets or sets the user name of who modified the model data.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }

        /// <summary>
        /// Gets or sets the option for a pre-defined range of 'date modified' dates. This overrides the From/To dates.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string ModifiedRange
        {
            get { return _ModifiedRange; }
            set { _ModifiedRange = value; }
        }

        /// <summary>
        /// Gets or sets the start date range of when data was last modified.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = false)]
        public DateTime ModifiedFrom
        {
            // Both serializers read through this getter and write through the setter. The field
            // therefore holds the value after GetLocalDateTime, and callers see it after
            // GetSerializableDateTime.
            get { return _ModifiedFrom.GetSerializableDateTime(); }
            set { _ModifiedFrom = value.GetLocalDateTime(); }
        }

        /// <summary>
        /// Gets or sets the end date range of when data was last modified.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = false)]
        public DateTime ModifiedTo
        {
            // This uses the same conversion pair as ModifiedFrom. Keep the two consistent, because
            // they bound a single range.
            get { return _ModifiedTo.GetSerializableDateTime(); }
            set { _ModifiedTo = value.GetLocalDateTime(); }
        }

        /// <summary>
        /// Only matches exact words.
        /// </summary>
		[DataMember]
        public bool StrictMatch
        {
            get { return _StrictMatch; }
            set { _StrictMatch = value; }
        }

        /// <summary>
        /// Gets or sets the the reason why data was modified (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string ModifiedReason
        {
            get { return _ModifiedReason; }
            set { _ModifiedReason = value; }
        }

        /// <summary>
        /// Gets or sets the group code of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string GroupCode
        {
            get { return _GroupCode; }
            set { _GroupCode = value; }
        }

        /// <summary>
        /// Gets or sets the import template code path. (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string TemplateCode
        {
            get { return _TemplateCode; }
            set { _TemplateCode = value; }
        }

        /// <summary>
        /// Gets or sets the supplier code of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string SupplierCode
        {
            get { return _SupplierCode; }
            set { _SupplierCode = value; }
        }

        /// <summary>
        /// Gets or sets the content code path of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string ContentCode
        {
            get { return _ContentCode; }
            set { _ContentCode = value; }
        }

        /// <summary>
        /// Gets or sets the data package code of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string DataPackageCode
        {
            get { return _DataPackageCode; }
            set { _DataPackageCode = value; }
        }

        /// <summary>
        /// Gets or sets the dataset package code of the model (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string DatasetPackageCode
        {
            get { return _DatasetPackageCode; }
            set { _DatasetPackageCode = value; }
        }

        /// <summary>
        /// Gets or sets the link type code (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string LinkTypeCode
        {
            get { return _LinkTypeCode; }
            set { _LinkTypeCode = value; }
        }

        /// <summary>
        /// Gets or sets the matching formula alias (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Alias
        {
            get { return _Alias; }
            set { _Alias = value; }
        }

        /// <summary>
        /// Gets or sets the matching formula (wildcards * and ? are permitted).
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Formula
        {
            get { return _Formula; }
            set { _Formula = value; }
        }

        /// <summary>
        /// Gets or sets the expression. Free-text search across fields.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public string Expression
        {
            get { return _Expression; }
            set { _Expression = value; }
        }

        /// <summary>
        /// Gets or sets whether or not to perform a custom property search.
        /// </summary>
		[DataMember]
        public bool Custom
        {
            get { return _Custom; }
            set { _Custom = value; }
        }

        /// <summary>
        /// Gets or sets the custom criteria.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public PropertyItems CustomCriteria
        {
            get { return _CustomCriteria; }
            set { _CustomCriteria = value; }
        }

        /// <summary>
        /// Gets or sets the sort order.
        /// </summary>
		[DataMember]
        [XmlElement(IsNullable = true)]
        public SortColumns SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

        /// <summary>
        /// Gets or sets the source context ID to which the selected model is a sample of (-1 indicates any).
        /// </summary>
		[DataMember]
        public int SampleOf
        {
            get { return _SampleOf; }
            set { _SampleOf = value; }
        }

        /// <summary>
        /// Gets or sets the formula options (See enum FormulaSearchOption).
        /// </summary>        
		[DataMember(Name = "FormulaOptions")]
        [XmlElement("FormulaOptions"), EditorBrowsable(EditorBrowsableState.Never)]
        public int FormulaOptionsAsInt
        {
            // This is the only serialized form of the formula options, written under the name
            // "FormulaOptions" for both XML and data-contract output. The enum property is
            // XmlIgnore and has no DataMember. The cast accepts any int without checking that it
            // names a defined FormulaSearchOption value.
            get { return (int)_FormulaOptions; }
            set { _FormulaOptions = (FormulaSearchOption)value; }
        }

        /// <summary>
        /// Gets or sets the formula options (See enum FormulaSearchOption).
        /// </summary>
        [XmlIgnore]
        public FormulaSearchOption FormulaOptions
        {
            // This is a typed view of the same field that FormulaOptionsAsInt serializes. Setting
            // either property changes both.
            get { return _FormulaOptions; }
            set { _FormulaOptions = value; }
        }

        /// <summary>
        /// Gets or sets the dataset version type.
        /// </summary>
        /// <value>
        /// The dataset version type.
        /// </value>
		[DataMember]
        public int VersionTypeId
        {
            // This int is what gets serialized. VersionType is XmlIgnore and has no DataMember, so
            // it is a typed view of this field.
            get { return _VersionTypeId; }
            set { _VersionTypeId = value; }
        }

        /// <summary>
        /// Gets or sets the dataset version type.
        /// </summary> 
        /// <value>
        /// The dataset version type.
        /// </value>
        [XmlIgnore]
        public VersionType VersionType
        {
            // The cast is unchecked in both directions. An int with no matching VersionType member
            // comes back as an undefined enum value.
            get { return (VersionType)_VersionTypeId; }
            set { _VersionTypeId = (int)value; }
        }

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #region ICustomCriteria

        /// <summary>
        /// Gets a value indicating whether this instance has expression criteria.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has expression criteria; otherwise, <c>false</c>.
        /// </value>
		public bool HasExpression
        {
            // An expression that trims to empty counts as absent, just as null does. For example,
            // an expression of "   " gives false.
            get { return !string.IsNullOrEmpty(Strings.Trim(_Expression)); }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has custom criteria.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has custom criteria; otherwise, <c>false</c>.
        /// </value>
		public bool HasCustomCriteria
        {
            // A null collection and an empty collection both count as having no custom criteria.
            // This matters after the PropertyItems constructor, which can store null.
            get { return _CustomCriteria != null && _CustomCriteria.Count > 0; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has sort order.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has sort order; otherwise, <c>false</c>.
        /// </value>
		public bool HasSortOrder
        {
            // Null and empty are treated the same here. ResetSortOrder produces the empty case.
            get { return _SortOrder != null && _SortOrder.Count > 0; }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Indicates whether the search criteria has changed from its default.
        /// </summary>
        /// <returns> Returns true, if the current instance is equal to the default search criteria. </returns>
        public bool IsEmpty()
        {
            // Emptiness means the XML is identical, ignoring case, to a freshly constructed
            // instance. Any change to an XML-serialized member therefore counts, Tag never does,
            // and each call serializes twice. The check depends on the constructor and Reset
            // producing the same defaults.
            return string.Compare(ToXml(), new ModelSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Resets this instance to its default values.
        /// </summary>
		public void Reset()
        {
            // All strings become null, which in the XML serializes as explicit nil elements
            // because of IsNullable. IsEmpty compares against exactly this state.
            _Category = null;
            _Code = null;
            _Name = null;
            _TypeCode = null;
            _Description = null;
            _IdentityTypeCode = null;
            _ProfileName = null;
            _ProfileTypeCode = null;
            _QuotingCalendarCode = null;
            _RolloverCalendarCode = null;
            _CurrencyProvider = null;
            _Currency = null;
            _Unit = null;
            _TimeZone = null;
            _VersionName = null;
            _VersionSource = null;
            _VersionResource = null;
            _VersionTypeId = 0;
            _ModifiedBy = null;
            _ModifiedReason = null;
            _GroupCode = null;
            _TemplateCode = null;
            _SupplierCode = null;
            _ContentCode = null;
            _DataPackageCode = null;
            _DatasetPackageCode = null;
            _LinkTypeCode = null;
            _Alias = null;
            _Formula = null;
            _Expression = null;
            _SampleOf = 0;
            _FormulaOptions = FormulaSearchOption.Default;
            // Fresh collections are assigned here rather than cleared. Anyone holding the previous
            // PropertyItems or SortColumns reference keeps the old contents untouched.
            _CustomCriteria = new PropertyItems();
            _SortOrder = new SortColumns();
            _Custom = false;
            _StrictMatch = false;
            // The dates and the range option are cleared through ResetRange, so the "no range"
            // state is defined in a single place.
            ResetRange();
        }

        /// <summary>
        /// Removes the current From and To dates and date range option.
        /// </summary>
		public void ResetRange()
        {
            _ModifiedRange = null;
            // new DateTime() is DateTime.MinValue, which stands for "no date" in both bounds. The
            // setter's GetLocalDateTime conversion is bypassed here.
            _ModifiedFrom = new DateTime();
            _ModifiedTo = new DateTime();
        }

        /// <summary>
        /// Resets the sort order.
        /// </summary>
		public void ResetSortOrder()
        {
            // The old SortColumns instance is replaced rather than cleared, so external references
            // to it are unaffected.
            _SortOrder = new SortColumns();
        }

        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelSearchCriteria"/> class.
        /// </summary>
        public ModelSearchCriteria()
        {
            // Calling Reset guarantees non-null CustomCriteria and SortOrder. It also makes a new
            // instance the baseline that IsEmpty compares against.
            Reset();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelSearchCriteria"/> class, with an expression.
        /// </summary>
        /// <param name="expression">The expression.</param>
        public ModelSearchCriteria(string expression) : this()
        {
            // this() runs Reset before this line, so the expression is not overwritten. A null or
            // blank expression leaves HasExpression false.
            _Expression = expression;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ModelSearchCriteria"/> class, with custom search criteria.
        /// </summary>
        /// <param name="criteria">The criteria.</param>
        public ModelSearchCriteria(PropertyItems criteria) : this()
        {
            // The caller's PropertyItems is stored by reference, not cloned, so later changes to
            // it show up in this search. Passing null still sets Custom to true while
            // HasCustomCriteria stays false.
            _CustomCriteria = criteria;
            _Custom = true;
        }
    }
}

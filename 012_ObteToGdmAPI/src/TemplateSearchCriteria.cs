/*
 * Holds the filters for a template search: code, name, model type, a free-text expression, a
 * modified-date range, the author, view and strict-match flags, and optional property-based custom
 * criteria with sort columns. It converts to and from XML and JSON. Parsing builds a separate
 * instance and then pulls its values in through CopyFrom, which clones both collections. Every
 * constructor runs Reset first, so both collections start non-null before any overload sets the
 * expression, the view flag or custom criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [Guid("D539CAB3-7E88-4f16-8FC6-E410E6C9C49C")]
    [ComDefaultInterface(typeof(_TemplateSearchCriteria))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.gdm.template.core")]
    public class TemplateSearchCriteria : IEntity<TemplateSearchCriteria>, ICustomCriteria, ISimpleCriteria, _TemplateSearchCriteria
    {
        #region Data Members

        private string _Code;
        private string _Name;
        private string _ModelTypeCode;
        private string _Description;
        private string _Expression;
        /// <summary>
        /// Only the PropertyItems constructors set this to true. Nothing here keeps it in step with
        /// the contents of _CustomCriteria.
        /// </summary>
        private bool _Custom;
        private PropertyItems _CustomCriteria;
        private SortColumns _SortOrder;
        private string _ModifiedRange;
        /// <summary>
        /// Reset writes default DateTime values straight to these fields. The ModifiedFrom and
        /// ModifiedTo setters never see them, so they skip the local-time conversion.
        /// </summary>
        private DateTime _ModifiedFrom;
        private DateTime _ModifiedTo;
        private string _CreatedBy;
        private bool _IsView;
        private bool _StrictMatch;
        /// <summary>
        /// Tag is left out of the XML and carries no DataMember. CopyFrom does not copy it, so
        /// Clone and the From methods leave it as it was.
        /// </summary>
        private object _Tag;

        #endregion

        #region Published Data Members

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string ModelTypeCode
        {
            get { return _ModelTypeCode; }
            set { _ModelTypeCode = value; }
        }
 
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Expression
        {
            get { return _Expression; }
            set { _Expression = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string ModifiedRange
        {
            get { return _ModifiedRange; }
            set { _ModifiedRange = value; }
        }

        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime ModifiedFrom
        {
            // Reads pass the stored value through GetSerializableDateTime. Writes store the result
            // of GetLocalDateTime, so the field holds the converted value, not the raw value that
            // was assigned.
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedFrom); }
            set { _ModifiedFrom = (DateTime)CoreGlobals.GetLocalDateTime(value); }
        }

        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime ModifiedTo
        {
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedTo); }
            set { _ModifiedTo = (DateTime)CoreGlobals.GetLocalDateTime(value); }
        }

        /// <summary>
        /// This explicit implementation is visible only through ISimpleCriteria. It reads and
        /// writes the same field as CreatedBy, so a change through either name shows in both.
        /// </summary>
        string ISimpleCriteria.ModifiedBy
        {
            get { return this.CreatedBy; }
            set { this.CreatedBy = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string CreatedBy
        {
            get { return _CreatedBy; }
            set { _CreatedBy = value; }
        }

        [DataMember]
        public bool StrictMatch
        {
            get { return _StrictMatch; }
            set { _StrictMatch = value; }
        }

        [DataMember]
        public bool IsView
        {
            get { return _IsView; }
            set { _IsView = value; }
        }

        [DataMember]
        public bool Custom
        {
            get { return _Custom; }
            set { _Custom = value; }
        }
        
        [XmlElement(IsNullable = true)]
        [DataMember]
        public PropertyItems CustomCriteria
        {
            get { return _CustomCriteria; }
            set { _CustomCriteria = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public SortColumns SortOrder
        {
            get { return _SortOrder; }
            set { _SortOrder = value; }
        }

        #endregion

        #region Published Members

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<TemplateSearchCriteria>(this);
        }

        public virtual void FromXml(string xml)
        {
            // The parsed object is only a source. Its values are copied onto this instance, which
            // keeps its own Tag.
            this.CopyFrom(BaseGlobals.ConvertFromXml<TemplateSearchCriteria>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<TemplateSearchCriteria>(this);
        }

        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<TemplateSearchCriteria>(json));
        }

        [XmlIgnore()]
		public object Tag
		{
			get { return _Tag; }
			set { _Tag = value; }
		}

        /// <summary>
        /// The new instance is already Reset by its constructor. CopyTo then overwrites every
        /// copied field, and Tag stays null.
        /// </summary>
        public TemplateSearchCriteria Clone()
        {
            TemplateSearchCriteria criteria = new TemplateSearchCriteria();
            this.CopyTo(criteria);
            return criteria;
        }

        public virtual void CopyFrom(TemplateSearchCriteria criteria)
        {
            _Code = criteria.Code;
            _Name = criteria.Name;
            _ModelTypeCode = criteria.ModelTypeCode;
            _Description = criteria.Description;
            _Expression = criteria.Expression;
            _Custom = criteria.Custom;
            _ModifiedRange = criteria.ModifiedRange;
            // These reads go through the ModifiedFrom and ModifiedTo getters and assign the fields
            // directly. The values therefore pass through GetSerializableDateTime but never
            // through the setters' GetLocalDateTime.
            _ModifiedFrom = criteria.ModifiedFrom;
            _ModifiedTo = criteria.ModifiedTo;
            _CreatedBy = criteria.CreatedBy;
            _IsView = criteria.IsView;
            _StrictMatch = criteria.StrictMatch;

            // A null collection on the source becomes a new empty one. After a copy, both
            // collections are non-null and are not shared with the source.
            _CustomCriteria = criteria.CustomCriteria != null ? 
                criteria.CustomCriteria.Clone() : new PropertyItems();
            _SortOrder = criteria.SortOrder != null ? 
                criteria.SortOrder.Clone() : new SortColumns();
        }

        public virtual void CopyTo(TemplateSearchCriteria criteria)
        {
            // This hands the work to the target's CopyFrom, so a subclass that overrides CopyFrom
            // also changes what CopyTo does.
            criteria.CopyFrom(this);
        }

        public static IEnumerable<SortColumn> GetApplicableSortOrder()
        {
            return SearchCriteria.GetSortColumns(SearchKind.Templates);
        }

        /// <summary>
        /// The Enabled filter is a deferred LINQ query. It is checked each time the result is
        /// enumerated, not when this method returns.
        /// </summary>
        public static IEnumerable<SortColumn> GetDefaultSortOrder()
        {
            return (from p in SearchCriteria.GetSortColumns(SearchKind.Templates)
                    where p.Enabled == true
                    select p);
        }

        #endregion

        #region Published Properties

        public bool HasExpression
        {
            get 
            {
                // Whitespace is trimmed before the emptiness check, so an expression such as "   "
                // counts as no expression.
                return !String.IsNullOrEmpty(Strings.Trim(_Expression));
            }
        }

        public bool HasCustomCriteria
        {
            get
            {
                // A null collection and an empty one both give false.
                return (_CustomCriteria != null && _CustomCriteria.Count > 0);
            }
        }

        public bool HasSortOrder
        {
            get
            {
                return (_SortOrder != null && _SortOrder.Count > 0);
            }
        }
        
        #endregion

        #region Published Methods

        public bool IsEmpty()
        {
            // This serializes both objects to XML and compares them ordinally, ignoring case. Any
            // field that differs from a fresh instance makes the result false. Examples are a set
            // date, a true flag, or Custom being true with an empty PropertyItems. Tag is ignored
            // because it is not serialized.
            return (String.Compare(this.ToXml(), 
                new TemplateSearchCriteria().ToXml(), 
                    StringComparison.OrdinalIgnoreCase) == 0);
        }

        public void Reset()
        {
            _Code = null;
            _Name = null;
            _ModelTypeCode = null;
            _Description = null;
            _Expression = null;
            // Both collections are replaced with empty instances rather than null. The Has
            // properties then report false, while copying and serializing still find objects to
            // work with.
            _CustomCriteria = new PropertyItems();
            _SortOrder = new SortColumns();
            _IsView = false;
            _Custom = false;
            _StrictMatch = false;
       
            this.ResetRange();
        }

        public void ResetRange()
        {
            _ModifiedRange = null;
            // new DateTime() is DateTime.MinValue. This is the state that IsEmpty expects to find
            // in a fresh instance.
            _ModifiedFrom = new DateTime();
            _ModifiedTo = new DateTime();
        }

        public void ResetSortOrder()
        {
            _SortOrder = new SortColumns();
        }

        #endregion

        #region Constructors

        public TemplateSearchCriteria() 
        {
            this.Reset();
        }

        public TemplateSearchCriteria(string expression) : this()
        {
            // This runs after this() has called Reset, so Reset's null cannot overwrite the
            // expression.
            _Expression = expression;
        }

        public TemplateSearchCriteria(string expression, bool isView) : this(expression)
        {
            _IsView = isView;
        }

        public TemplateSearchCriteria(PropertyItems criteria) : this()
        {
            // The caller's collection is stored by reference, so the caller's later changes show
            // up here. Passing null leaves CustomCriteria null while Custom is still true.
            _CustomCriteria = criteria;
            _Custom = true;
        }

        public TemplateSearchCriteria(PropertyItems criteria, bool isView) : this(criteria)
        {
            // This chains through the PropertyItems constructor, so Custom is already true before
            // the view flag is set.
            _IsView = isView;
        }

        #endregion
    }
}

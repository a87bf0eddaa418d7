using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Data;
using System.Data.Odbc;
using System.Data.SqlClient;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml;
using System.Xml.Serialization;
using System.Text.RegularExpressions;
using System.Runtime.Serialization;

using ObteTo.DataLibrary;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Implements search criteria for Group entities.
    /// </summary>
    [Serializable]
    [DataContract]
    [GuidAttribute("413D95C0-EDA7-4b64-8E82-804596E6146E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_GroupSearchCriteria))]
    [XmlType(Namespace="java:com.lorvidex.gdm.group")]
    public class GroupSearchCriteria : IEntity<GroupSearchCriteria>, ICustomCriteria, ISimpleCriteria, _GroupSearchCriteria
    {//:BOC

        #region ISerializable

        /// <summary>
        /// Serializes criteria into its string representation (XML).
        /// </summary>
        /// <returns>Serialized representation.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Deserializes criteria from its string representation (XML).
        /// </summary>
        /// <param name="xml">Serialized representation.</param>
        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary instance and copies its values over, so this object
            // keeps its identity and its Tag, which CopyFrom never touches.
            CopyFrom(BaseGlobals.ConvertFromXml<GroupSearchCriteria>(xml));
        }
        /// <summary>
        /// Serializes criteria into its string representation (JSON).
        /// </summary>
        /// <returns>Serialized representation.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Deserializes criteria from its string representation (JSON).
        /// </summary>
        /// <param name="json">Serialized representation.</param>
        public virtual void FromJson(string json)
        {
            // Same as FromXml: this object and its Tag are kept, and only the copied attributes
            // are replaced.
            CopyFrom(BaseGlobals.ConvertFromJson<GroupSearchCriteria>(json));
        }
        #endregion

        #region IEntity<T>

        /// <summary>
        /// Creates a copy of criteria.
        /// </summary>
        /// <returns>Copy of criteria provided.</returns>
        public GroupSearchCriteria Clone()
        {
            var clone = new GroupSearchCriteria();
            // Tag is not copied, so the clone starts with a null Tag.
            CopyTo(clone);      
            return clone;
        }
        /// <summary>
        /// Copies criteria attributes from <paramref name="criteria"/> into this criteria.
        /// </summary>
        /// <param name="criteria">Source.</param>
        public virtual void CopyFrom(GroupSearchCriteria criteria)
        {
            _TypeCode = criteria.TypeCode;
            _Code = criteria.Code;
            _Name = criteria.Name;
            _Description = criteria.Description;           
            _Expression = criteria.Expression;
            _IdentityTypeCode = criteria.IdentityTypeCode;
            _ModelUri = criteria.ModelUri;
            _Custom = criteria.Custom;
            // The three range values are read through the source's public properties, so the dates
            // arrive in the form CoreGlobals.GetSerializableDateTime returns.
            _ModifiedRange = criteria.ModifiedRange;
            _ModifiedFrom = criteria.ModifiedFrom;
            _ModifiedTo = criteria.ModifiedTo;
            _CreatedBy = criteria.CreatedBy;
            _StrictMatch = criteria.StrictMatch;
            // Both collections are cloned so the two criteria never share them, and a null source
            // becomes an empty collection, so afterwards neither field is null.
            _CustomCriteria = (criteria.CustomCriteria != null)? criteria.CustomCriteria.Clone() : new PropertyItems();
            _SortOrder = (criteria.SortOrder != null)? criteria.SortOrder.Clone() : new SortColumns();
        }
        /// <summary>
        /// Copies this criteria into <paramref name="criteria"/>.
        /// </summary>
        /// <param name="criteria">Destination.</param>
        public virtual void CopyTo(GroupSearchCriteria criteria)
        {
            // Delegates to the destination's CopyFrom, so a subclass override on the destination
            // decides what is copied.
            criteria.CopyFrom(this);
        }
        #endregion

        #region IEntityCriteria

        /// <summary>
        /// Gets a list of all sort columns and orders available to group searches.
        /// </summary>
        public static IEnumerable<SortColumn> GetApplicableSortOrder()
        {
            return SearchCriteria.GetSortColumns(SearchKind.Groups);
        }

        /// <summary>
        /// Gets a list of sort columns and orders enabled by default for group searches.
        /// </summary>
        public static IEnumerable<SortColumn> GetDefaultSortOrder()
        {
            // The default order is the subset of the applicable columns whose Enabled flag is set.
            return SearchCriteria.GetSortColumns(SearchKind.Groups).Where(p => p.Enabled);
        }
        #endregion        

        #region Entity Attributes

        /// <summary>
        /// Type code restriction.
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string TypeCode
        {
            get
            {
                return _TypeCode;
            }
            set
            {
                _TypeCode = value;
            }
        }
        /// <summary>
        /// Code pattern to search for groups by.
        /// </summary>           
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Code
        {
            get
            {
                return _Code;
            }
            set
            {
                _Code = value;
            }
        }

        /// <summary>
        /// Name pattern to search for groups by.
        /// </summary>        
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        /// <summary>
        /// Description pattern to search for groups by.
        /// </summary>   
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Description
        {
            get
            {
                return _Description;
            }
            set
            {
                _Description = value;
            }
        }    
        /// <summary>
        /// Identity type code restriction.
        /// </summary>        
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string IdentityTypeCode
        {
            get
            {
                return _IdentityTypeCode;
            }
            set
            {
                _IdentityTypeCode = value;
            }
        }

         /// <summary>
        /// Model Uri restriction.
        /// </summary>        
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string ModelUri
        {
            get
            {
                return _ModelUri;
            }
            set
            {
                _ModelUri = value;
            }
        }

        /// <summary>
        /// Filter expression to search for groups by.
        /// </summary>   
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Expression
        {
            get
            {
                return _Expression;
            }
            set
            {
                _Expression = value;
            }
        }


        /// <summary>
        /// Last modified restriction.
        /// </summary>   
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string ModifiedRange
        {
            get
            {
                return _ModifiedRange;
            }
            set
            {
                _ModifiedRange = value;
            }
        }
        /// <summary>
        /// Lower boundary for last modified restriction.
        /// </summary>   
        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime ModifiedFrom
        {
            get
            {
                return CoreGlobals.GetSerializableDateTime(_ModifiedFrom);
            }
            set
            {
                // Stored in local time. The getter converts back with GetSerializableDateTime, so
                // a value read may differ in form from the one that was set.
                _ModifiedFrom = CoreGlobals.GetLocalDateTime(value);
            }
        }
        /// <summary>
        /// Upper boundary for last modified restriction.
        /// </summary>  
        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime ModifiedTo
        {
            get
            {
                return CoreGlobals.GetSerializableDateTime(_ModifiedTo);
            }
            set
            {
                // Stored in local time, like ModifiedFrom.
                _ModifiedTo = CoreGlobals.GetLocalDateTime(value);
            }
        }
        /// <summary>
        /// The interface's ModifiedBy has no storage of its own: reading or writing it goes to
        /// CreatedBy.
        /// </summary>
        string ISimpleCriteria.ModifiedBy
        {
            get
            {
                return CreatedBy;
            }
            set
            {
                CreatedBy = value;
            }
        }
        /// <summary>
        /// Group created by.
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string CreatedBy
        {
            get
            {
                return _CreatedBy;
            }
            set
            {
                _CreatedBy = value;
            }
        }
        /// <summary>
        /// Flag to indicate the use of custom criteria.
        /// </summary>      
        [DataMember]
        public bool Custom
        {
            get
            {
                return _Custom;
            }
            set
            {
                _Custom = value;
            }
        }

        /// <summary>
        /// Collection of custom criteria.
        /// </summary>        
        [XmlElement(IsNullable = true)]
        [DataMember]
        public PropertyItems CustomCriteria
        {
            get
            {
                return _CustomCriteria;
            }
            set
            {
                _CustomCriteria = value;
            }
        }
        /// <summary>
        /// Custom sort column and order.
        /// </summary> 
        [XmlElement(IsNullable = true)]
        [DataMember]
        public SortColumns SortOrder
        {
            get
            {
                return _SortOrder;
            }
            set
            {
                _SortOrder = value;
            }
        }


        /// <summary>
        /// Strict match for name strings (default is case-insensitive 'begins with' match).
        /// </summary>
        [DataMember]
        public bool StrictMatch
        {
            get
            {
                return _StrictMatch;
            }
            set
            {
               _StrictMatch = value;
            }
        }


        /// <summary>
        /// Associated custom data.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
               _Tag = value;
            }
        }
        #endregion

        #region Public Properties

        /// <summary>
        /// Flags whether an expression is defined.
        /// </summary>
        public bool HasExpression
        {
            get
            {
                // The expression is trimmed first, so an expression of only blanks counts as
                // undefined.
                return !String.IsNullOrEmpty(Strings.Trim(_Expression));
            }
        }

        /// <summary>
        /// Flags whether custom criteria is defined.
        /// </summary>
        public bool HasCustomCriteria
        {
            get
            {
                // A null collection and an empty one both mean no custom criteria.
                return _CustomCriteria != null && _CustomCriteria.Count > 0;
            }
        }

        /// <summary>
        /// Flags whether custom sort order is defined.
        /// </summary>
        public bool HasSortOrder
        {
            get
            {
                // A null collection and an empty one both mean no custom sort order.
                return _SortOrder != null && _SortOrder.Count > 0;
            }
        }
        #endregion

        #region Public Methods     
        /// <summary>
        /// Indicates whether the criteria contains only default values.
        /// </summary>
        /// <returns>True if it is in its default state; false otherwise.</returns>
        public bool IsEmpty()
        {
            // The criteria count as empty only when their XML matches that of a fresh instance,
            // ignoring case. Tag is left out of the XML, so it never affects the result, while
            // setting Custom alone does.
            return String.Compare(ToXml(), new GroupSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Resets all search criteria attributes to defaults.
        /// </summary>
        public void Reset()
        {
            _Code = null;
            _Name = null;
            _Description = null;
            _IdentityTypeCode = null;
            _ModelUri = null;
            _Expression = null;
            // Fresh empty collections rather than null, so callers can add items straight after a
            // reset.
            _CustomCriteria = new PropertyItems();
            _SortOrder = new SortColumns();
            _Custom = false;
            _TypeCode = null;
            _CreatedBy = null;
            _StrictMatch = false;

            // The date range is cleared through ResetRange so that Reset and a separate range
            // reset give the same defaults.
            ResetRange();
        }

        /// <summary>
        /// Resets range restriction to defaults.
        /// </summary>
        public void ResetRange()
        {
            _ModifiedRange = null;
            // new DateTime() equals DateTime.MinValue. This is the default bound that a fresh
            // instance serializes, so IsEmpty depends on keeping it.
            _ModifiedFrom = new DateTime();
            _ModifiedTo = new DateTime();
        }

        /// <summary>
        /// Resets custom sort order.
        /// </summary>
        public void ResetSortOrder()
        {
            _SortOrder = new SortColumns();
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Creates a new group search criteria and resets 
		/// all attributes to defaults.
        /// </summary>
        public GroupSearchCriteria()
        {
            // Every constructor starts here, so the collections are never null unless a caller
            // passes null in.
            Reset();
        }

        /// <summary>
        /// Creates a new group search criteria with a
        /// the filter expression defined.
        /// </summary>
        public GroupSearchCriteria(string expression) : this()
        {
            // Runs after this() has reset everything, so the expression is the only value that
            // differs from the defaults.
            _Expression = expression;
        }   

        /// <summary>
        /// Creates a new group search criteria with a
        /// the custom criteria defined.
        /// </summary>
        public GroupSearchCriteria(PropertyItems criteria) : this()
        {
            // Keeps the caller's collection itself, not a copy, so later changes to it show up in
            // these criteria. A null argument leaves CustomCriteria null, which HasCustomCriteria
            // treats as having no criteria.
            _CustomCriteria = criteria;
            // The custom flag is switched on together with the collection.
            _Custom = true;
        }   
        #endregion

        #region Protected and Private Members
        private String _Code;
        private String _Name;
        private String _TypeCode;
        private String _Description;
        private string _IdentityTypeCode;
        private string _ModelUri;
        private String _Expression;
        private Boolean _Custom;
        private PropertyItems _CustomCriteria;
        private SortColumns _SortOrder;
        private String _ModifiedRange;
        private DateTime _ModifiedFrom;
        private DateTime _ModifiedTo;
        private String _CreatedBy;
        private bool _StrictMatch;
        /// <summary>
        /// Not serialized, not reset and not copied, so it keeps its value through Reset, FromXml
        /// and FromJson.
        /// </summary>
        private object _Tag;
        #endregion

    }//EOC GroupSearchCriteria
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using System.Security.Permissions;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    ///     Criteria for performing notification searches.
    /// </summary>
    [Guid("1F925094-7413-4B6C-903F-FD6C5E4EAD5B"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_NotificationSearchCriteria))]
    [DataContract, Serializable, XmlType(Namespace= "java:com.lorvidex.notification")]
    public class NotificationSearchCriteria : IEntity<NotificationSearchCriteria>, IReadOnlyEntity<NotificationSearchCriteria>, ICloneable<NotificationSearchCriteria>, ICopyable<NotificationSearchCriteria>, IReplicable, ICustomCriteria, ISimpleCriteria, _NotificationSearchCriteria 
   {

        #region Data Members

        /// <summary>
        ///     Holds Notification URI.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Uri { get; set; }
        /// <summary>
        ///     Holds Notification Module.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Module { get; set; }
        /// <summary>
        ///     Holds Notification Entity.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Entity { get; set; }
        /// <summary>
        ///     Holds Notification Action.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Action { get; set; }
        /// <summary>
        ///     Holds Notification Details.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Details { get; set; }
        /// <summary>
        ///     Holds Expression.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Expression { get; set; }
        /// <summary>
        ///     Holds Modified Range.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string ModifiedRange { get; set; }
        private DateTime _ModifiedFrom;
        /// <summary>
        ///     Holds Modified From.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime ModifiedFrom
        {
            // Stored values pass through GetLocalDateTime on write and GetSerializableDateTime on
            // read, so what the getter returns may differ from what was assigned.
            get
            {
                return CoreGlobals.GetSerializableDateTime(this._ModifiedFrom);
            }
            set
            {
                this._ModifiedFrom = CoreGlobals.GetLocalDateTime(value);
            }
        }
        private DateTime _ModifiedTo;
        /// <summary>
        ///     Holds Modified To.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime ModifiedTo
        {
            // Stored values pass through GetLocalDateTime on write and GetSerializableDateTime on
            // read, like ModifiedFrom.
            get
            {
                return CoreGlobals.GetSerializableDateTime(this._ModifiedTo);
            }
            set
            {
                this._ModifiedTo = CoreGlobals.GetLocalDateTime(value);
            }
        }
        /// <summary>
        ///     Holds the user that modified the notification.
        /// </summary>
        string ISimpleCriteria.ModifiedBy
        {
            // Maps onto User, so both names share one value. Only User carries the serialization
            // attributes.
            get
            {
                return this.User;
            }
            set
            {
                this.User = value;
            }
        }
        private string _User;
        /// <summary>
        ///     Holds User.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string User
        {
            get
            {
                return this._User;
            }
            set
            {
                this._User = value;
            }
        }
        /// <summary>
        ///     Holds flag that indicates that a custom expression is available.
        /// </summary>
        [DataMember]
        public bool Custom { get; set; }
        /// <summary>
        ///     Holds Custom Criteria.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public PropertyItems CustomCriteria { get; set; }
        /// <summary>
        ///     Holds Properties.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public PropertyItems Properties { get; set; }
        /// <summary>
        ///     Holds Sort Order.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public SortColumns SortOrder { get; set; }
        /// <summary>
        ///     Holds flag that indicates that exact matches are to be performed.
        /// </summary>
        [DataMember]
        public bool StrictMatch { get; set; }
        /// <summary>
        /// Holds flag that indicates that dismissed notifications should be included 
        /// </summary>
        [DataMember]
        public bool IsDismissed { get; set; }
        /// <summary>
        /// Holds an object that allows uers to pass in any object
        /// </summary>
        [XmlIgnore]
        public object Tag { get; set; }

        #endregion

        #region Copy Members

        /// <summary>
        ///     Copies from another instance.
        /// </summary>
        /// <param name="criteria"> the other instance. </param>
        public virtual void CopyFrom(NotificationSearchCriteria criteria)
        {
            this.Uri                    = criteria.Uri;
            this.Module                 = criteria.Module;
            this.Entity                 = criteria.Entity;
            this.Action                 = criteria.Action;
            this.Details                = criteria.Details;
            this.Expression             = criteria.Expression;
            this.ModifiedRange          = criteria.ModifiedRange;
            // The copy writes the backing fields directly, so the setter is not run on the value
            // read from the source's getter.
            this._ModifiedFrom          = criteria.ModifiedFrom;
            this._ModifiedTo            = criteria.ModifiedTo;
            this.User                   = criteria.User;
            this.Custom                 = criteria.Custom;
            this.StrictMatch            = criteria.StrictMatch;
            this.IsDismissed            = criteria.IsDismissed;
            // Null collections in the source become empty ones, and non-null ones are cloned, so
            // this instance never shares a collection with the source. Tag is never copied, so
            // clones and FromXml/FromJson leave it unchanged.
            this.CustomCriteria         = (criteria.CustomCriteria != null) ? criteria.CustomCriteria.Clone() : new PropertyItems();
            this.Properties             = (criteria.Properties != null) ? criteria.Properties.Clone() : new PropertyItems();
            this.SortOrder              = (criteria.SortOrder != null) ? criteria.SortOrder.Clone() : new SortColumns();
        }

        /// <summary>
        ///     Copies to another instance.
        /// </summary>
        /// <param name="criteria"> the other instance. </param>
        public virtual void CopyTo(NotificationSearchCriteria criteria)
        {
            // Copy logic lives only in CopyFrom on the target, so an override there also applies
            // to CopyTo and Clone.
            criteria.CopyFrom(this);
        }

        #endregion 

        #region Static Members

        /// <summary>
        ///     Sort order as a list of <see cref="SortColumn">SortColumn</see>.
        /// </summary>
        public static IEnumerable<SortColumn> GetDefaultSortOrder()
        {
            // Keeps only the columns whose Enabled flag is set, in the same order as the
            // applicable list.
            return GetApplicableSortOrder().Where(p => p.Enabled);
        }

        /// <summary>
        ///     Sort order comprising of all possible list of <see cref="SortColumn">SortColumn</see>.
        /// </summary>
        public static IEnumerable<SortColumn> GetApplicableSortOrder()
        {
            // A new array and new columns are built on every call, so callers may change the
            // result without affecting later calls.
            return new[]
            {
                new SortColumn("LoggedOn", "Logged On", false, true),
                new SortColumn("Action", "Action", true, false),
                new SortColumn("Uri", "Uri", true, true),
                new SortColumn("Host", "Host", true, false),
                new SortColumn("User", "User", true, true),
                new SortColumn("ApplicationType", "Client Name", true, false)
            };
        }

        #endregion

        #region Inherited Members

        /// <inheritdoc />
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<NotificationSearchCriteria>(this);
        }

        /// <inheritdoc />
        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary instance and copies it in, so this object keeps its
            // identity and any subclass state outside CopyFrom.
            CopyFrom(BaseGlobals.ConvertFromXml<NotificationSearchCriteria>(xml));
        }

        /// <inheritdoc />
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<NotificationSearchCriteria>(this);
        }

        /// <inheritdoc />
        public virtual void FromJson(string json)
        {
            // Deserializes into a temporary instance and copies it in, as FromXml does.
            CopyFrom(BaseGlobals.ConvertFromJson<NotificationSearchCriteria>(json));
        }

        #endregion 

        #region Clone Members

        /// <inheritdoc />
        public NotificationSearchCriteria Clone()
        {
            var clone = new NotificationSearchCriteria();
            this.CopyTo(clone);

            return clone;
        }

        #endregion 

        #region Properties

        /// <summary>
        ///     Flag that indicates if the criteria has associated expression.
        /// </summary>
        public bool HasExpression
        {
            get
            {
                // The expression is trimmed before the check, so one made only of spaces does not
                // count.
                return !String.IsNullOrEmpty(Strings.Trim(this.Expression));
            }
        }

        /// <summary>
        ///     Flag that indicates if the criteria has associated custom criteria.
        /// </summary>
        public bool HasCustomCriteria
        {
            get
            {
                // A null collection and an empty one both count as no custom criteria.
                return (this.CustomCriteria != null && this.CustomCriteria.Count > 0);
            }
        }

        /// <summary>
        ///     Flag that indicates if the criteria has associated sort order.
        /// </summary>
        public bool HasSortOrder
        {
            get
            {
                return (this.SortOrder != null && this.SortOrder.Count > 0);
            }
        }

        #endregion

        #region Other Members

        /// <summary>
        ///     Checks if the criteria is in default state.
        /// </summary>
        public bool IsEmpty()
        {
            // Empty means the serialized form matches that of a freshly reset instance, compared
            // ordinally and ignoring case. Any serialized member that differs makes this false.
            // Tag is excluded from XML, so it never affects the result.
            return String.Compare(ToXml(), new NotificationSearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0;
        }
       
        /// <summary>
        /// 	Resets the criteria to default.
        /// </summary>
        public void Reset()
        {
            this.Uri                = this.Module               = this.Entity               = this.Action               = this.Details      = this.Expression = null;
            this.CustomCriteria     = new PropertyItems();
            this.Properties         = new PropertyItems();
            this.SortOrder          = new SortColumns();
            this.Custom             = false;
            this.User               = null;
            this.StrictMatch        = false;
            this.IsDismissed        = false;

            // The date range is cleared through ResetRange, so both reset paths leave the range in
            // the same state.
            ResetRange();
        }

        /// <summary>
        /// 	Resets the date range to default.
        /// </summary>
        public void ResetRange()
        {
            this.ModifiedRange          = null;
            // The fields are set directly, bypassing the setters' GetLocalDateTime conversion.
            this._ModifiedFrom          = default(DateTime);
            this._ModifiedTo            = default(DateTime);
        }

        /// <summary>
        /// 	Resets the sort order to default.
        /// </summary>
        public void ResetSortOrder()
        {
            this.SortOrder = new SortColumns();
        }

        #endregion

        #region Constructors

        /// <summary>
        ///     Default constructor.
        /// </summary>
        public NotificationSearchCriteria()
        {
            // Reset gives every collection an empty instance, so a new object starts with no null
            // collections and IsEmpty returns true.
            this.Reset();
        }

        /// <summary>
        ///     Constructor taking expression as parameter.
        /// </summary>
        /// <param name="expression"> text to be searched. </param>
        public NotificationSearchCriteria(string expression) : this()
        {
            // This runs after Reset from the chained constructor, so the expression survives it.
            this.Expression = expression;
        }

        /// <summary>
        ///     Constructor taking expression and action query as parameters as parameter.
        /// </summary>
        /// <param name="expression"> text to be searched. </param>
        /// <param name="action"> action to be searched </param>
        public NotificationSearchCriteria(string expression, string action) : this()
        {
            // This runs after Reset from the chained constructor, so both values survive it.
            this.Expression = expression;
            this.Action = action;
        }

        /// <summary>
        ///     Constructor taking criteria as parameter.
        /// </summary>
        /// <param name="criteria">
        ///     the list of custom criteria. </param>
        public NotificationSearchCriteria(PropertyItems criteria) : this()
        {
            // The caller's collection is stored as passed, not cloned, so later changes by the
            // caller show here. Custom is set even when criteria is null or empty, in which case
            // HasCustomCriteria is false.
            this.CustomCriteria = criteria;
            this.Custom = true;
        }

        #endregion

    }
}

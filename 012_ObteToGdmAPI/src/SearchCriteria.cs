using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A class that represents a single search criteria that may be applied to a number of entities within the GDM Database.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("4F4FA505-2911-4870-8E73-F5A92F0F85CE")]
    [ComDefaultInterface(typeof(_SearchCriteria))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.view")]
    public class SearchCriteria : IEntity<SearchCriteria>, ICloneable<SearchCriteria>, _SearchCriteria
    {
        private int _KindId;
        private ModelSearchCriteria _ModelCriteria;
        private GroupSearchCriteria _GroupCriteria;
        private TemplateSearchCriteria _TemplateCriteria;
        private EventSearchCriteria _EventCriteria;
        private PropertySearchCriteria _PropertyCriteria;
        private AuditSearchCriteria _AuditCriteria;
        private NotificationSearchCriteria _NotificationCriteria;
        private object _Tag;

        /// <summary>
        /// Converts this instance into an XML document.
        /// </summary>
        public virtual string ToXml()
        {
            // Kind and Tag are marked XmlIgnore and carry no DataMember, so the kind is written
            // only once, as the Type element taken from KindId, and Tag is never written.
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Updates this instance using the supplied XML document.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            // The document is loaded into a temporary instance and copied in, so this object keeps
            // its identity for anyone holding a reference. Sub-criteria that are null in the
            // document do not clear the ones already set here, and Tag is left untouched.
            CopyFrom(BaseGlobals.ConvertFromXml<SearchCriteria>(xml));
        }

        /// <summary>
        /// Converts this instance into a JSON document.
        /// </summary>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Updates this instance using the supplied JSON document.
        /// </summary>
        public virtual void FromJson(string json)
        {
            // As with FromXml, sub-criteria already set here survive when the JSON leaves them
            // null.
            CopyFrom(BaseGlobals.ConvertFromJson<SearchCriteria>(json));
        }

        /// <summary>
        /// Returns a deep copy of this instance.
        /// </summary>
        public SearchCriteria Clone()
        {
            // A new instance starts with kind 0 and every sub-criteria null. After the copy it
            // matches this one except for Tag, which CopyFrom does not carry.
            var clone = new SearchCriteria();

            // This goes through the target's CopyFrom, so any override there decides what is
            // copied.
            CopyTo(clone);

            return clone;
        }

        /// <summary>
        /// Copies the specified criteria into this instance.
        /// </summary>
        public virtual void CopyFrom(SearchCriteria criteria)
        {
            // The kind and the sub-criteria are written straight to the fields, not through the
            // property setters. A kind that shares a sub-criteria therefore survives, for example
            // GroupModels with ModelCriteria, instead of being turned into Models. A null argument
            // throws NullReferenceException here. A null sub-criteria in the source leaves the
            // matching field on this instance unchanged.
            _KindId = criteria.KindId;

            // clone any instances held within the search criteria to 
            // ensure that the underlying values are not shared between this
            // class instance and any other instance. subsequent modifications
            // to the search criteria instance will not translate to the original
            if (criteria.ModelCriteria != null)
                _ModelCriteria = criteria.ModelCriteria.Clone();

            if (criteria.GroupCriteria != null)
                _GroupCriteria = criteria.GroupCriteria.Clone();

            if (criteria.TemplateCriteria != null)
                _TemplateCriteria = criteria.TemplateCriteria.Clone();

            if (criteria.EventCriteria != null)
                _EventCriteria = criteria.EventCriteria.Clone();

            if (criteria.PropertyCriteria != null)
                _PropertyCriteria = criteria.PropertyCriteria.Clone();

            if (criteria.AuditCriteria != null)
                _AuditCriteria = criteria.AuditCriteria.Clone();

            if (criteria.NotificationCriteria != null)
                _NotificationCriteria = criteria.NotificationCriteria.Clone();
        }

        /// <summary>
        /// Copies this instance into the supplied search criteria.
        /// </summary>
        public virtual void CopyTo(SearchCriteria criteria)
        {
            // This delegates to the target, so both copy directions share one rule, including any
            // override of CopyFrom on the target.
            criteria.CopyFrom(this);
        }

        /// <summary>
        /// Returns the list of sort columns that may be applied to the given search type.
        /// <para>An array of sort columns defining the sort order that may be applied to the given search type.</para>
        /// </summary>
        /// <param name="kind">The type of search for which to return the sort order.</param>
        public static IEnumerable<SortColumn> GetSortColumns(SearchKind kind)
        {
            // Each call builds a new list, so a caller may change the result without affecting
            // later calls. Events, ModelProperties, PropertyTable and any undefined value have no
            // case here and get an empty array rather than null.
            switch (kind)
            {
                // All four model-based kinds search models, so they offer the same columns.
                case SearchKind.Models:
                case SearchKind.GroupModels:
                case SearchKind.GroupConstituents:
                case SearchKind.FormulaModels:
                    var modelSortColumns = new SortColumns();
                    modelSortColumns.Add(new SortColumn("Category", "Category", true, true));
                    modelSortColumns.Add(new SortColumn("Code", "Code", true, false));
                    modelSortColumns.Add(new SortColumn("Name", "Name", true, true));
                    modelSortColumns.Add(new SortColumn("Description", "Description", true, false));
                    return modelSortColumns;

                case SearchKind.Templates:
                    var templateSortColumns = new SortColumns();
                    templateSortColumns.Add(new SortColumn("Code", "Code", true, false));
                    templateSortColumns.Add(new SortColumn("Name", "Name", true, true));
                    templateSortColumns.Add(new SortColumn("ModelTypeName", "Type", true, false));
                    templateSortColumns.Add(new SortColumn("Description", "Description", true, false));
                    templateSortColumns.Add(new SortColumn("CreatedBy", "Created By", true, false));
                    templateSortColumns.Add(new SortColumn("ModifiedDate", "Modified Date", true, false));
                    return templateSortColumns;

                case SearchKind.Groups:
                    var groupSortColumns = new SortColumns();
                    groupSortColumns.Add(new SortColumn("Code", "Code", true, false));
                    groupSortColumns.Add(new SortColumn("Name", "Name", true, true));
                    groupSortColumns.Add(new SortColumn("GroupTypeName", "Type", true, false));
                    groupSortColumns.Add(new SortColumn("Description", "Description", true, false));
                    groupSortColumns.Add(new SortColumn("CreatedBy", "Created By", true, false));
                    groupSortColumns.Add(new SortColumn("ModifiedDate", "Modified Date", true, false));
                    return groupSortColumns;

                case SearchKind.Auditing:
                    // The audit and notification columns are defined by their own criteria
                    // classes.
                    return AuditSearchCriteria.GetApplicableSortOrder();

                case SearchKind.Notifications:
                    return NotificationSearchCriteria.GetApplicableSortOrder();
            }

            return new SortColumn[] { };
        }


        /// <summary>
        /// The kind of search criteria specified in this instance.
        /// </summary>
        [XmlElement("Type")]
        [DataMember(Name = "Type")]
        public Int32 KindId
        {
            get
            {
                return _KindId;
            }
            set
            {
                // Any integer is accepted. A value outside SearchKind makes HasExpression and
                // HasCriteria return false.
                _KindId = value;
            }
        }

        /// <summary>
        /// Returns the model search criteria.
        /// </summary>
        /// <remarks>If a call is made to set the model criteria, the kind is automatically set to <see cref="ObteTo.Gdm.API.SearchKind.Models"/> unless it is already a model-based kind</remarks>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public ModelSearchCriteria ModelCriteria
        {
            get
            {
                return _ModelCriteria;
            }
            set
            {
                // A non-null value sets the kind to Models unless the kind already uses this
                // sub-criteria, while null leaves the kind alone. A stored GroupModels kind
                // therefore survives loading from XML or JSON whatever the order.
                // The same holds for every sub-criteria setter below.
                if ((_ModelCriteria = value) != null && Kind != SearchKind.GroupModels && Kind != SearchKind.GroupConstituents && Kind != SearchKind.FormulaModels)
                    _KindId = (int)(SearchKind.Models);
            }
        }

        /// <summary>
        /// Returns the group search criteria.
        /// </summary>
        /// <remarks>If a call is made to set the group criteria, the kind is automatically set to <see cref="ObteTo.Gdm.API.SearchKind.Groups"/></remarks>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public GroupSearchCriteria GroupCriteria
        {
            get
            {
                return _GroupCriteria;
            }
            set
            {
                if ((_GroupCriteria = value) != null)
                    _KindId = (int)(SearchKind.Groups);
            }
        }

        /// <summary>
        /// Returns the template search criteria.
        /// </summary>
        /// <remarks>If a call is made to set the template criteria, the kind is automatically set to <see cref="ObteTo.Gdm.API.SearchKind.Templates"/></remarks>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public TemplateSearchCriteria TemplateCriteria
        {
            get
            {
                return _TemplateCriteria;
            }
            set
            {
                if ((_TemplateCriteria = value) != null)
                    _KindId = (int)(SearchKind.Templates);
            }
        }

        /// <summary>
        /// Returns the event search criteria.
        /// </summary>
        /// <remarks>If a call is made to set the event criteria, the kind is automatically set to <see cref="ObteTo.Gdm.API.SearchKind.Events"/></remarks>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public EventSearchCriteria EventCriteria
        {
            get
            {
                return _EventCriteria;
            }
            set
            {
                if ((_EventCriteria = value) != null)
                    _KindId = (int)(SearchKind.Events);
            }
        }

        /// <summary>
        /// Returns the property search criteria.
        /// </summary>
        /// <remarks>If a call is made to set the property criteria, the kind is automatically set to <see cref="ObteTo.Gdm.API.SearchKind.ModelProperties"/> unless it is already <see cref="ObteTo.Gdm.API.SearchKind.PropertyTable"/></remarks>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public PropertySearchCriteria PropertyCriteria
        {
            get
            {
                return _PropertyCriteria;
            }
            set
            {
                // This setter picks ModelProperties unless the kind is already PropertyTable, as
                // both kinds use this field.
                if ((_PropertyCriteria = value) != null && Kind != SearchKind.PropertyTable)
                    _KindId = (int)(SearchKind.ModelProperties);
            }
        }

        /// <summary>
        /// Returns the audit search criteria.
        /// </summary>
        /// <remarks>If a call is made to set the audit criteria, the kind is automatically set to <see cref="ObteTo.Gdm.API.SearchKind.Auditing"/></remarks>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public AuditSearchCriteria AuditCriteria
        {
            get
            {
                return _AuditCriteria;
            }
            set
            {
                if ((_AuditCriteria = value) != null)
                    _KindId = (int)(SearchKind.Auditing);
            }
        }

        /// <summary>
        /// Returns the notification search criteria.
        /// </summary>
        /// <remarks>If a call is made to set the notification criteria, the kind is automatically set to <see cref="ObteTo.Gdm.API.SearchKind.Notifications"/></remarks>
        [DataMember]
        [XmlElement(IsNullable = true)]
        public NotificationSearchCriteria NotificationCriteria
        {
            get
            {
                return _NotificationCriteria;
            }
            set
            {
                if ((_NotificationCriteria = value) != null)
                    _KindId = (int)(SearchKind.Notifications);
            }
        }

        /// <summary>
        /// The kind of search criteria described by this instance.
        /// </summary>
        /// <remarks>See <see cref="ObteTo.Gdm.API.SearchKind"/> for a list of valid values.</remarks>
        [XmlIgnore]
        public SearchKind Kind
        {
            get
            {
                // An undefined integer casts without error and falls past every case of each
                // switch over Kind.
                return (SearchKind)_KindId;
            }

            set
            {
                _KindId = (int)(value);
            }
        }

        /// <summary>
        /// Specifies an arbitrary object that may be attached to this instance.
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

        /// <summary>
        /// Returns a value representing whether this instance contains an expression.
        /// </summary>
        public bool HasExpression
        {
            get
            {
                // Only the sub-criteria matching the current kind is consulted, and any others
                // that are set are ignored. For example, with Kind set to Groups and a
                // ModelCriteria holding an expression, this returns false.
                switch (this.Kind)
                {
                    case SearchKind.Models:
                    case SearchKind.GroupModels:
                    case SearchKind.GroupConstituents:
                    case SearchKind.FormulaModels:
                        return (_ModelCriteria != null && _ModelCriteria.HasExpression == true);

                    case SearchKind.Templates:
                        return (_TemplateCriteria != null && _TemplateCriteria.HasExpression == true);

                    case SearchKind.ModelProperties:
                    case SearchKind.PropertyTable:
                        return (_PropertyCriteria != null && _PropertyCriteria.HasExpression == true);

                    case SearchKind.Groups:
                        return (_GroupCriteria != null && _GroupCriteria.HasExpression == true);

                    case SearchKind.Events:
                        return (_EventCriteria != null && _EventCriteria.HasExpression == true);

                    case SearchKind.Auditing:
                        return (_AuditCriteria != null && _AuditCriteria.HasExpression == true);

                    case SearchKind.Notifications:
                        return (_NotificationCriteria != null && _NotificationCriteria.HasExpression == true);
                }

                return false;
            }
        }

        /// <summary>
        /// Returns a value representing whether this instance contains any criteria (note: may return true even if <see cref="ObteTo.Gdm.API.SearchCriteria.HasExpression"/> is false.
        /// </summary>
        public bool HasCriteria
        {
            get
            {
                // This is true as soon as the sub-criteria for the current kind exists, even if it
                // holds nothing. That is why it can be true while HasExpression is false.
                switch (this.Kind)
                {
                    case SearchKind.Models:
                    case SearchKind.GroupModels:
                    case SearchKind.GroupConstituents:
                    case SearchKind.FormulaModels:
                        return (_ModelCriteria != null);

                    case SearchKind.Templates:
                        return (_TemplateCriteria != null);

                    case SearchKind.ModelProperties:
                    case SearchKind.PropertyTable:
                        return (_PropertyCriteria != null);

                    case SearchKind.Groups:
                        return (_GroupCriteria != null);

                    case SearchKind.Events:
                        return (_EventCriteria != null);

                    case SearchKind.Auditing:
                        return (_AuditCriteria != null);

                    case SearchKind.Notifications:
                        return (_NotificationCriteria != null);
                }

                return false;
            }
        }

        /// <summary>
        /// Returns a boolean that indicates whether this instance is equivalent to a newly created, empty search criteria.
        /// </summary>
        public bool IsEmpty()
        {
            // This compares serialized forms, so Tag, which is never serialized, cannot make an
            // instance non-empty. Setting any sub-criteria, even an empty one, changes the XML and
            // so makes the instance non-empty. Each call serializes two instances.
            return (String.Compare(ToXml(), new SearchCriteria().ToXml(), StringComparison.OrdinalIgnoreCase) == 0);
        }

        /// <summary>
        /// Resets all the values in this instance to the default.
        /// </summary>
        public void Reset()
        {
            // This returns the fields to the state of a new instance. Tag is not cleared.
            _KindId = 0;
            _ModelCriteria = null;
            _GroupCriteria = null;
            _TemplateCriteria = null;
            _EventCriteria = null;
            _PropertyCriteria = null;
            _AuditCriteria = null;
            _NotificationCriteria = null;
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria()
        {
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(SearchKind kind)
            : this(kind, false)
        {
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(SearchKind kind, Boolean custom)
            : this(kind, OriginKind.None, custom)
        {
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(SearchKind kind, OriginKind origin, Boolean custom)
            : this()
        {
            // Kind is set first and the fields below are assigned directly, so the requested kind,
            // such as FormulaModels, is never replaced by a setter. A kind with no case here gets
            // no sub-criteria, so HasCriteria returns false.
            this.Kind = kind;

            switch (kind)
            {
                case SearchKind.Models:
                case SearchKind.GroupModels:
                case SearchKind.GroupConstituents:
                case SearchKind.FormulaModels:
                    this._ModelCriteria = new ModelSearchCriteria()
                    {
                        Custom = custom
                    };

                    break;

                case SearchKind.Templates:
                    this._TemplateCriteria = new TemplateSearchCriteria()
                    {
                        Custom = custom
                    };

                    break;

                case SearchKind.Groups:
                    this._GroupCriteria = new GroupSearchCriteria()
                    {
                        Custom = custom
                    };

                    break;

                case SearchKind.ModelProperties:
                case SearchKind.PropertyTable:
                    this._PropertyCriteria = new PropertySearchCriteria()
                    {
                        Custom = custom
                    };

                    break;

                case SearchKind.Events:
                    // origin is used only for event searches; every other kind ignores it.
                    this._EventCriteria = new EventSearchCriteria()
                    {
                        Origin = origin,
                        Custom = custom
                    };

                    break;

                case SearchKind.Auditing:
                    this._AuditCriteria = new AuditSearchCriteria()
                    {
                        Custom = custom
                    };

                    break;

                case SearchKind.Notifications:
                    this._NotificationCriteria = new NotificationSearchCriteria()
                    {
                        Custom = custom
                    };

                    break;
            }
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(string expression, SearchKind kind)
            : this()
        {
            this.Kind = kind;

            switch (kind)
            {
                case SearchKind.Models:
                case SearchKind.GroupModels:
                case SearchKind.GroupConstituents:
                case SearchKind.FormulaModels:
                    this._ModelCriteria = new ModelSearchCriteria(expression);
                    break;

                case SearchKind.Templates:
                    this._TemplateCriteria = new TemplateSearchCriteria(expression);
                    break;

                case SearchKind.ModelProperties:
                case SearchKind.PropertyTable:
                    // Only the expression is passed through for both property kinds.
                    this._PropertyCriteria = new PropertySearchCriteria(null, expression, false);

                    break;

                case SearchKind.Groups:
                    this._GroupCriteria = new GroupSearchCriteria(expression);
                    break;

                case SearchKind.Events:
                    this._EventCriteria = new EventSearchCriteria(expression);
                    break;

                case SearchKind.Auditing:
                    this._AuditCriteria = new AuditSearchCriteria(expression);
                    break;

                case SearchKind.Notifications:
                    this._NotificationCriteria = new NotificationSearchCriteria(expression);
                    break;
            }
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(ModelSearchCriteria criteria)
            : this(criteria, SearchKind.Models)
        {
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(ModelSearchCriteria criteria, SearchKind kind)
            : this()
        {
            // The supplied instance is kept as is, not cloned, so later changes made through the
            // caller's reference show up here. Assigning the field rather than the property keeps
            // the kind as given. A null criteria leaves HasCriteria false.
            this.Kind = kind;
            this._ModelCriteria = criteria;
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(PropertySearchCriteria criteria)
            : this()
        {
            // As with the model constructor, the instance is shared rather than copied, and the
            // kind is fixed to ModelProperties.
            this.Kind = SearchKind.ModelProperties;
            this._PropertyCriteria = criteria;
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(EventSearchCriteria criteria)
            : this()
        {
            // The event criteria passed in is shared, not copied.
            this.Kind = SearchKind.Events;
            this._EventCriteria = criteria;
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(GroupSearchCriteria criteria)
            : this()
        {
            // The group criteria passed in is shared, not copied.
            this.Kind = SearchKind.Groups;
            this._GroupCriteria = criteria;
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(TemplateSearchCriteria criteria)
            : this()
        {
            // The template criteria passed in is shared, not copied.
            this.Kind = SearchKind.Templates;
            this._TemplateCriteria = criteria;
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(AuditSearchCriteria criteria)
            : this()
        {
            // The audit criteria passed in is shared, not copied.
            this.Kind = SearchKind.Auditing;
            this._AuditCriteria = criteria;
        }

        /// <summary>
        /// Initializes a new instance of this class.
        /// </summary>
        public SearchCriteria(NotificationSearchCriteria criteria)
            : this()
        {
            // The notification criteria passed in is shared, not copied.
            this.Kind = SearchKind.Notifications;
            this._NotificationCriteria = criteria;
        }
    }
}

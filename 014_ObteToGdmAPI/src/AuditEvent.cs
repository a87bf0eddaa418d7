using System;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents an audited event within the system.
    /// </summary>
    [Serializable]
    [Guid("8FD759A9-D4D6-4a2c-891D-A14857B88129")]
    [ComDefaultInterface(typeof(_AuditEvent))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.audit"), DataContract]
    public class AuditEvent : IEntity<AuditEvent>, IReadOnlyEntity<AuditEvent>, IId, _AuditEvent
    {
        #region <Private Fields>
        private int _Id;
        private string _Name;
        private int _ActionId;
        private int _CategoryId;
        private string _EntityName;
        private object _Tag;
        #endregion

        #region <Utility Methods>
        /// <summary>
        /// Returns a Xml string representation of this instance.
        /// </summary>
        /// <returns>The Xml string.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Loads this instance from the specified Xml string.
        /// </summary>
        /// <param name="xml">The Xml string.</param>
        public virtual void FromXml(string xml)
        {
            // The parsed instance is copied field by field into this object, so existing
            // references to this object see the new values. Tag keeps its current value.
            CopyFrom(BaseGlobals.ConvertFromXml<AuditEvent>(xml));
        }

        /// <summary>
        /// Returns a Json string representation of this instance.
        /// </summary>
        /// <returns>The Json string.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson<AuditEvent>(this);
        }

        /// <summary>
        /// Loads this instance from the specified Json string.
        /// </summary>
        /// <param name="json">The Json string.</param>
        public virtual void FromJson(string json)
        {
            // Same pattern as FromXml: parse into a temporary instance, then copy its fields over
            // this one.
            CopyFrom(BaseGlobals.ConvertFromJson<AuditEvent>(json));
        }

        /// <summary>
        /// Returns a clone of this instance.
        /// </summary>
        /// <returns>An AuditEvent.</returns>
        public AuditEvent Clone()
        {
            AuditEvent ev = new AuditEvent();
            CopyTo(ev);
            return ev;
        }

        /// <summary>
        /// Copy the values of the specified instance into this instance.
        /// </summary>
        /// <param name="event">The AuditEvent to copy from.</param>
        public virtual void CopyFrom(AuditEvent @event)
        {
            // Tag is not copied, so Clone, CopyTo, FromXml and FromJson leave the target's Tag
            // unchanged. A null argument throws NullReferenceException on the first read.
            _Id = @event.Id;
            _Name = @event.Name;
            _ActionId = @event.ActionId;
            _CategoryId = @event.CategoryId;
            _EntityName = @event.EntityName;
        }

        /// <summary>
        /// Copy the values of this instance into the specified instance.
        /// </summary>
        /// <param name="event">The AuditEvent to copy into.</param>
        public virtual void CopyTo(AuditEvent @event)
        {
            // CopyTo is defined in terms of the target's CopyFrom, so an override of CopyFrom in a
            // subclass also governs copying into that subclass.
            @event.CopyFrom(this);
        }

        #endregion

        #region <Public Static Methods>
        /// <summary>
        /// Deduce the category this AuditEvent instance by UriBase.
        /// </summary>
        /// <param name="uri">Uri to deduce from.</param>
        /// <returns>An AuditEventCategory.</returns>
        public static AuditEventCategory GetCategory(string uri)
        {
            // Branch order matters where URI kinds can overlap: the first matching test wins, so a
            // more specific check must come before a broader one. For example, group-code URIs are
            // tested before IsGroupUri so they map to ActionCode rather than Groups.
            if (UriBase.IsUserUri(uri))
            {
                return AuditEventCategory.User;
            }
            else if (UriBase.IsWorkgroupUri(uri))
            {
                return AuditEventCategory.Workgroup;
            }
            else if (UriBase.IsPolicyGroupUri(uri))
            {
                return AuditEventCategory.PolicyGroup;
            }
            else if (UriBase.IsAccessorUri(uri))
            {
                return AuditEventCategory.Accessor;
            }
            else if (UriBase.IsMetaTypeUri(uri) || UriBase.IsQualityCheckUri(uri))
            {
                return AuditEventCategory.MetaTypes;
            }
            else if (UriBase.IsTemplateUri(uri))
            {
                return AuditEventCategory.Templates;
            }
            else if (UriBase.IsGroupCodeUri(uri) || UriBase.IsTemplateCodeUri(uri))
            {
                return AuditEventCategory.ActionCode;
            }
            else if (UriBase.IsGroupUri(uri))
            {
                return AuditEventCategory.Groups;
            }
            else if (UriBase.IsModelUri(uri) || UriBase.IsAliasUri(uri))
            {
                return AuditEventCategory.Models;
            }
            else if (UriBase.IsSettingUri(uri))
            {
                return AuditEventCategory.Setting;
            }
            else if (UriBase.IsCurveDefinitionUri(uri))
            {
                return AuditEventCategory.CurveDefinition;
            }
            else if (UriBase.IsMatrixDefinitionUri(uri))
            {
                return AuditEventCategory.MatrixDefinition;
            }
            else if (UriBase.IsRulePackageUri(uri))
            {
                return AuditEventCategory.Rule;
            }
            else if (UriBase.IsRuleExpanderUri(uri))
            {
                return AuditEventCategory.RuleExpander;
            }
            else if (UriBase.IsWorkflowUri(uri))
            {
                return AuditEventCategory.Workflow;
            }
            else if (UriBase.IsJobUri(uri))
            {
                return AuditEventCategory.WorkflowJob;
            }
            else if (UriBase.IsDeploymentUri(uri))
            {
                return AuditEventCategory.Deployment;
            }
            else if (UriBase.IsQueryUri(uri))
            {
                return AuditEventCategory.QueryReporting;
            }

            // No known URI kind matched. The result is the enum value zero, which callers should
            // treat as "no category" and not as any named member.
            return 0;
        }

        /// <summary>
        /// Deduce the category this AuditEvent instance by UriBase.
        /// </summary>
        /// <param name="policy">AuditPolicy to deduce from.</param>
        /// <returns>An AuditEventCategory.</returns>
        public static AuditEventCategory GetCategory(AuditPolicy policy)
        {
            // Throws NullReferenceException when policy is null. A policy whose Uri matches no
            // known kind yields category zero.
            return GetCategory(policy.Uri);
        }
        #endregion

        #region <Public Properties>
        /// <summary>
        /// Gets or sets the Id of event.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        [XmlElement(IsNullable = true), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the Id of action.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public int ActionId
        {
            get { return _ActionId; }
            set { _ActionId = value; }
        }

        /// <summary>
        /// Gets or sets the Id of category.
        /// </summary>
        [DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public int CategoryId
        {
            get { return _CategoryId; }
            set { _CategoryId = value; }
        }

        /// <summary>
        /// Gets or sets the name of entity.
        /// </summary>
        [XmlElement(IsNullable=true), DataMember]
        [GdmElement(GdmElementFlags.DataElement)]
        public string EntityName
        {
            get { return _EntityName; }
            set { _EntityName = value; }
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DataElement)]
        public AuditEventCategory Category
        {
            // Category is only a typed view over CategoryId, so the two can never disagree. It is
            // XmlIgnore because CategoryId already carries the value when serialized.
            get { return ((AuditEventCategory)_CategoryId); }
            // The enum is stored as its underlying int. An undefined enum value is kept as it is,
            // and the getter casts it back without any check.
            set { _CategoryId = (int)value; }
        }

        /// <summary>
        /// Gets or sets the Tag.
        /// </summary>
        [XmlIgnore]
        public object Tag
        {
            // Tag is caller-owned scratch state. It is not serialized and is never copied by
            // CopyFrom or Clone.
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        #region <Object Overrides>
        /// <summary>
        /// Initialize a new instance of AuditEvent class.
        /// </summary>
        public AuditEvent() : base() { }

        /// <summary>
        /// Initialize a new instance of AuditEvent class.
        /// </summary>
        /// <param name="name">Name of event name.</param>
        /// <param name="action">Event id.</param>
        /// <param name="category">Event category.</param>
        public AuditEvent(string name, int action, AuditEventCategory category)
            : this(name, action, category, null)
        { }

        /// <summary>
        /// Initialize a new instance of AuditEvent class.
        /// </summary>
        /// <param name="name">Name of event name.</param>
        /// <param name="action">Event id.</param>
        /// <param name="category">Event category.</param>
        /// <param name="entityName">Name of entity.</param>
        public AuditEvent(string name, int action, AuditEventCategory category, string entityName)
            : base()
        {
            // New events start with Id zero. A nonzero Id is assigned elsewhere, or set through
            // the Id property.
            _Id = 0;
            _Name = name;
            _ActionId = action;
            _CategoryId = (int)category;
            _EntityName = entityName;
         }
        #endregion

    } // AuditEvent
} // ObteTo.Gdm.API

/*
 * Holds one template record (id, code, name, model type, parent, flags, audit fields) and moves it
 * to and from XML and JSON. Loading from text deserialises a fresh instance and copies it in
 * through CopyFrom. CopyFrom is also the path behind Clone and CopyTo, so a field missing from
 * CopyFrom is lost on clone and on load alike. Permission starts at FullControl and has no
 * DataMember, and Uri is computed from Code rather than stored.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

using XmlWriter = System.Xml.XmlWriter;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [Guid("59AA3E96-B114-44e3-A8E7-AD11AD2A1F93")]
    [XmlType(Namespace = "java:com.lorvidex.gdm.template.core")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_TemplateInfo))]
    public class TemplateInfo : IEntity<TemplateInfo>, IReplicable, IPermission, IId, IMetaType, _TemplateInfo
    {
        #region Fields

        private Int32 _Id;
        private String _Code;
        private String _Name;
        private Int32 _ModelTypeId;
        private String _Description;
        private Int32 _ParentId;
        private Boolean _IsAbstract;
        private DateTime _ModifiedDate;
        private String _CreatedBy;
        private Boolean _IsSystem;
        private String _DefaultProperty;
        /// <summary>
        /// _Tag is the one field CopyFrom does not copy, so clones and objects reloaded from XML or
        /// JSON keep or lack a tag independently of their source.
        /// </summary>
        private Object _Tag;

        #endregion

        #region Methods

        /// <summary>
        /// Members marked XmlIgnore (IsSystem, Permission, PermissionText, Uri, Tag) are absent
        /// from this output; on read, Uri comes back through Code.
        /// </summary>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Deserialises into a temporary instance and copies its values in, so this object keeps
        /// its identity for existing references. Permission is not in the xml or json, so it is kept;
        /// IsSystem is not in the xml, so FromXml keeps it too.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            var permission = _Permission;
            var isSystem = _IsSystem;
            // CopyFrom overwrites Permission and IsSystem with the temporary instance's values, so
            // both must be captured before this call and written back after it.
            this.CopyFrom(BaseGlobals.ConvertFromXml<TemplateInfo>(xml));
            _Permission = permission;
            _IsSystem = isSystem;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// Only Permission is saved here: IsSystem is a DataMember, so the value parsed from the
        /// JSON replaces the current one.
        /// </summary>
        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            this.CopyFrom(BaseGlobals.ConvertFromJson<TemplateInfo>(json));
            _Permission = permission;
        }

        #endregion

        #region Properties
        
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public Int32 Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public String Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public String Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public Int32 ModelTypeId
        {
            get { return _ModelTypeId; }
            set { _ModelTypeId = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public String DefaultProperty
        {
            get { return _DefaultProperty; }
            set { _DefaultProperty = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public Boolean IsAbstract
        {
            get { return _IsAbstract; }
            set { _IsAbstract = value; }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public String Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public Int32 ParentId
        {
            get { return _ParentId; }
            set { _ParentId = value; }
        }

        /// <summary>
        /// The setter stores the value converted by GetLocalDateTime and the getter returns it
        /// converted by GetSerializableDateTime, so serialisers and CopyFrom only ever see the
        /// getter's form.
        /// </summary>
        [XmlElement(IsNullable = false)]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public DateTime ModifiedDate
        {
            get { return _ModifiedDate.GetSerializableDateTime(); }
            set { _ModifiedDate = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public String CreatedBy
        {
            get { return _CreatedBy; }
            set { _CreatedBy = value; }
        }
        
        /// <summary>
        /// Excluded from XML but kept in the data contract, so IsSystem is written to JSON but not
        /// to XML; FromXml keeps the current value.
        /// </summary>
        [XmlIgnore]
        [DataMember]
        [GdmElement(GdmElementFlags.Public)]
        public Boolean IsSystem
        {
            get { return _IsSystem; }
            set { _IsSystem = value; }
        }

        #endregion

        #region IReadOnlyPermission Members

        /// <summary>
        /// Explicit member forwarding to Permission, so code holding an IPermission can set it even
        /// though the public setter is protected internal.
        /// </summary>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// New instances grant FullControl until a caller narrows it.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        [GdmElement(GdmElementFlags.Permission)]
        [XmlIgnore]
        public Permission Permission
        {
            get { return _Permission; }
            protected internal set { _Permission = value; }
        }

        [GdmElement(GdmElementFlags.Public)]
        [XmlIgnore]
        public String PermissionText
        {
            get { return Permission.GetPermissionText(); }
        }

        /// <summary>
        /// True only when every bit requested is held: asking for two flags while holding one gives
        /// false, and asking for no bits (zero) always gives true.
        /// </summary>
        public bool HasPermission(Permission permission)
        {
            return ((this.Permission & permission) == permission);
        }

        #endregion

        #region IMetaType Members

        public String DisplayName
        {
            get { return this.GetDisplayName(); }
        }

        #endregion

        #region IIdentifier Members

        [GdmElement(GdmElementFlags.Public)]
        [XmlIgnore]
        public String Uri
        {
            get { return "template://" + Code; }
            set { /* Don't do anything here! */ }
        }

        #endregion

        #region ICopyable<TemplateInfo> Members

        /// <summary>
        /// Built through CopyTo, so the clone matches CopyFrom exactly, including Id and
        /// Permission, but without Tag.
        /// </summary>
        public TemplateInfo Clone()
        {
            TemplateInfo template = new TemplateInfo();
            this.CopyTo(template);
            return template;
        }

        public virtual void CopyFrom(TemplateInfo template)
        {
            this._Id = template.Id;
            this._Code = template.Code;
            this._Name = template.Name;
            this._ModelTypeId = template.ModelTypeId;
            this._Description = template.Description;
            this._ParentId = template.ParentId;
            this._IsAbstract = template.IsAbstract;
            this._ModifiedDate = template.ModifiedDate;
            this._CreatedBy = template.CreatedBy;
            this._DefaultProperty = template.DefaultProperty;
            this._IsSystem = template.IsSystem;
            this._Permission = template.Permission;
        }

        /// <summary>
        /// Calls the target's CopyFrom, so an override of CopyFrom in the target's type governs
        /// both copying directions.
        /// </summary>
        public virtual void CopyTo(TemplateInfo template)
        {
            template.CopyFrom(this);
        }

        /// <summary>
        /// Clears only Id; ParentId and ModelTypeId keep their values.
        /// </summary>
        public virtual void ResetIds()
        {
            this._Id = 0;
        }

        #endregion

        #region ITag Members

        [XmlIgnore]
        public Object Tag
        {
            get { return this._Tag; }
            set { this._Tag = value; }
        }

        #endregion

        #region Constructors
        
        public TemplateInfo()
            : base() { }

        /// <summary>
        /// Each longer constructor chains to a shorter one, so code, name and model type are set
        /// first; fields not passed keep their defaults, with Id and ParentId at 0.
        /// </summary>
        public TemplateInfo(String code, String name, Int32 modelTypeId)
            : this()
        {
            this._Code = code;
            this._Name = name;
            this._ModelTypeId = modelTypeId;
        }

        public TemplateInfo(String code, String name, Int32 modelTypeId, String description)
            : this(code, name, modelTypeId)
        {
            this._Description = description;
        }

        public TemplateInfo(String code, String name, Int32 modelTypeId, Int32 parentId)
            : this(code, name, modelTypeId)
        {
            this._ParentId = parentId;
        }

        public TemplateInfo(String code, String name, Int32 modelTypeId, Int32 parentId, String description)
            : this(code, name, modelTypeId, parentId)
        {
            this._Description = description;
        }

        #endregion

        #region Object Members

        public override string ToString()
        {
            return this.Uri;
        }

        #endregion
    }
}

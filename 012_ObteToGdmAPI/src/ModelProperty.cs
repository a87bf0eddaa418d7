/*
 * Groups a model (ModelInfo), its template (TemplateInfo) and its list of property values as one
 * entity that is serialized over XML, JSON and COM. The name, description, URI and permission
 * members are views onto the nested Model or Template, and they fall back to null or
 * Permission.None when that object is absent. The Model and Template getters create empty objects
 * on first read, so HasModel and HasTemplate report absence only until something reads those
 * properties. Code that must not create them should test HasModel or HasTemplate first, as the
 * members in this class do.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
    {
    [Serializable, ClassInterface(ClassInterfaceType.None)]
    [Guid("D04A794D-DFF4-4eb9-A3F3-C42387B737F4"), ComDefaultInterface(typeof(_ModelProperty))]
    [DataContract, XmlType(Namespace = @"java:com.lorvidex.gdm.model")]
    public class ModelProperty : IEntity<ModelProperty>, IUri, IReadOnlyUri, IPermission, IId, _ModelProperty
        {
        private int _Id;
        private ModelInfo _Model;
        private TemplateInfo _Template;
        private ModelPropertyValues _Properties = new ModelPropertyValues();
        private object _Tag;

        #region IReadonlyEntity, IEntity

        public virtual string ToXml() => BaseGlobals.ConvertToXml((ModelProperty)this);

        /// <summary>
        /// Id is XmlIgnore, so the deserialized copy carries Id 0, and after FromXml this
        /// instance's Id is 0 as well.
        /// </summary>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ModelProperty>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson((ModelProperty)this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ModelProperty>(json));

        public ModelProperty Clone()
            {
            var c = new ModelProperty();
            this.CopyTo(c);
            return c;
            }

        /// <summary>
        /// Reading property.Model and property.Template goes through the lazy getters, so a source
        /// that had neither gains empty ModelInfo and TemplateInfo objects. Each nested object is
        /// cloned rather than shared. A null property list becomes a new empty list, and Tag is not
        /// copied.
        /// </summary>
        public virtual void CopyFrom(ModelProperty property)
            {
            this._Id = property.Id;
            this._Model = property.Model != null ? property.Model.Clone() : new Model();
            this._Template = property.Template != null ? property.Template.Clone() : new TemplateInfo();
            this._Properties = property.Properties != null ? property.Properties.Clone() : new ModelPropertyValues();
            }

        public virtual void CopyTo(ModelProperty property) => property.CopyFrom(this);
        #endregion

        /// <summary>
        /// Sets the 'Id' property and the identifiers of the property values to zero.
        /// </summary>
        public virtual void ResetIds()
            {
            // Only this object's Id and the ids inside the property values are cleared; the Model
            // and Template keep their own ids.
            this._Id = 0;
            this._Properties?.ResetIds();
            }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public int Id
            {
            get { return this._Id; }
            set { this._Id = value; }
            }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Entity)]
        public ModelInfo Model
            {
            get { return this._Model ?? (this._Model = new ModelInfo()); }
            set { this._Model = value; }
            }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Entity)]
        public TemplateInfo Template
            {
            get { return this._Template ?? (this._Template = new TemplateInfo()); }
            set { this._Template = value; }
            }

        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Entity)]
        public ModelPropertyValues Properties
            {
            get { return _Properties; }
            set { this._Properties = value; }
            }

        [XmlIgnore]
        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public string ModelName
            {
            // Tests HasModel before touching Model, so the getter never creates one. On a fresh
            // instance ModelName reads null, and assigning it does nothing.
            get { return this.HasModel ? this.Model.Name : null; }
            set { if(this.HasModel) this.Model.Name = value; }
            }

        [XmlIgnore]
        [DataMember]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public string Description
            {
            get { return this.HasModel ? this.Model.Description : null; }
            set { if(this.HasModel) this.Model.Description = value; }
            }

        string IReadOnlyUri.Uri
            {
            get { return this.ModelUri; }
            }

        /// <summary>
        /// Both Uri interfaces route to ModelUri, so setting IUri.Uri is silently ignored while no
        /// model exists.
        /// </summary>
        string IUri.Uri
            {
            get { return this.ModelUri;  }
            set { this.ModelUri = value; }
            }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public string ModelUri
            {
            get { return this.HasModel ? this.Model.Uri : null; }
            set { if(this.HasModel) this.Model.Uri = value; }
            }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public string TemplateName
            {
            get { return this.HasTemplate ? this.Template.Name : null; }
            set { if(this.HasTemplate) this.Template.Name = value; }
            }

        /// <summary>
        /// Through IPermission the setter is reachable by any caller, while the class's own
        /// Permission setter is protected internal.
        /// </summary>
        Permission IPermission.Permission
            {
            get { return this.Permission; }
            set { this.Permission = value; }
            }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.ReadOnly)]
        public Permission Permission
            {
            get { return this.HasModel ? this.Model.Permission : Permission.None; }
            protected internal set { if(this.HasModel) this.Model.Permission = value; }
            }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Default | GdmElementFlags.Immutable)]
        public string PermissionText
            {
            get { return this.Permission.GetPermissionText(); }
            }

        public bool HasPermission(Permission permission)
            {
            // Returns true only when every bit of the argument is also set in Permission. For
            // example, Permission.None always yields true, since x & 0 equals 0.
            return (this.Permission & permission) == permission;
            }

        [XmlIgnore]
        public bool HasProperties
            {
            // Checks for null because the Properties setter accepts null.
            get { return this._Properties != null && this._Properties.Count > 0; }
            }

        [XmlIgnore]
        public bool HasModel
            {
            get { return this._Model != null; }
            }

        [XmlIgnore]
        public bool HasTemplate
            {
            get { return this._Template != null; }
            }

        [XmlIgnore]
        public object Tag
            {
            get { return this._Tag; }
            set { this._Tag = value; }
            }

        /// <summary>
        /// Returns null when no model is present.
        /// </summary>
        public override string ToString() => this.ModelUri;
        }
    }

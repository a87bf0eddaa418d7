/*
 * A model descriptor holding category, code, name, type, template, dataset package and status
 * values, plus the current user's permission. Its Uri is not stored but rebuilt from Category and
 * Code through ModelUri on every read, and ToString returns it. XML and JSON round trips go
 * through BaseGlobals and CopyFrom, keeping the permission already on the instance. Clone and
 * CopyTo also use CopyFrom, which copies the permission but not Tag. Status holds a value that
 * ModelStatuses reads from and writes into to expose PropertyCheckState.
 */
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
   /// <summary>
   /// Represents the model info.
   /// </summary>
	[System.Runtime.InteropServices.Guid("4A1B9FFF-4813-4c8a-973E-285CED332EF0")]
   [System.Runtime.InteropServices.ComDefaultInterface(typeof (_ModelInfo))]
   [System.Runtime.InteropServices.ClassInterface(System.Runtime.InteropServices.ClassInterfaceType.None)]
	[System.Serializable]
	[System.Runtime.Serialization.DataContract]
   [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class ModelInfo : Base.IEntity<ModelInfo>, Base.IId, Base.IUri, Base.IPermission, _ModelInfo
    {
        private int _Id;
        private string _Category;
        private string _Code;
        private string _Name;
        private int _TypeId;
        private string _Description;
        private string _DefaultProfile;
        private int _TemplateId;
        private int _DatasetPackageId;
        /// <summary>
        /// The PropertyCheckState setter passes the current value of this field to ModelStatuses,
        /// so the stored status is computed from what was there before.
        /// </summary>
        private int _Status;
        /// <summary>
        /// New instances grant every permission until it is lowered. Permission is not a DataMember
        /// and is ignored by XML, so FromXml and FromJson keep the current one.
        /// </summary>
        private Base.Permission _Permission = Base.Permission.FullControl;
        /// <summary>
        /// This is an untyped slot for the caller. It has no DataMember, is ignored by XML and is
        /// not copied by CopyFrom, so clones start without it.
        /// </summary>
        private object _Tag;


        #region "Constructors"

        public ModelInfo() {}
        /// <summary>
        /// Fields not given here keep their defaults: a zero Id, TemplateId, DatasetPackageId and
        /// Status, and a null Description and DefaultProfile.
        /// </summary>
        public ModelInfo(string category, string code, string name, int typeId) : this()
        {
            _Category = category;
            _Code = code;
            _Name = name;
            _TypeId = typeId;
        }

        public ModelInfo(string category, string code, string name, int typeId, string description) : this(category, code, name, typeId)
        {
            _Description = description;
        }

        public ModelInfo(string category, string code, string name, int typeId, int templateId) : this(category, code, name, typeId)
        {
            _TemplateId = templateId;
        }

        /// <summary>
        /// This constructor chains through the description constructor, which in turn chains to the
        /// four-value one, and then sets the template id.
        /// </summary>
        public ModelInfo(string category, string code, string name, int typeId, int templateId, string description) : this(category, code, name, typeId, description)
        {
            _TemplateId = templateId;
        }

        /// <summary>
        /// The chain is seven values, to six, to five with description, to four. For example,
        /// templateId 3 and defaultProfile "p" end with TemplateId 3, DefaultProfile "p" and the
        /// given Description.
        /// </summary>
        public ModelInfo(string category, string code, string name, int typeId, int templateId, string defaultProfile, string description) : this(category, code, name, typeId, templateId, description)
        {
            _DefaultProfile = defaultProfile;
        }

        #endregion
        #region "ICloneable Members"

        public virtual string ToXml()
        {
            return Base.BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// CopyFrom would overwrite this instance's permission with that of the temporary object.
        /// The current value is therefore saved before the copy and put back afterwards, since
        /// Permission is not part of the XML.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            var permission = _Permission;
            CopyFrom(Base.BaseGlobals.ConvertFromXml<ModelInfo>(xml));
            _Permission = permission;
        }

        public virtual string ToJson()
        {
            return Base.BaseGlobals.ConvertToJson(this);
        }

        /// <summary>
        /// JSON reading keeps the current permission the same way FromXml does.
        /// </summary>
        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(Base.BaseGlobals.ConvertFromJson<ModelInfo>(json));
            _Permission = permission;
        }

        public ModelInfo Clone()
        {
            var clone = new ModelInfo();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Every stored field except Tag is copied, and the permission is read from the private
        /// field because its property setter is not public. Uri needs no copy because it is derived
        /// from Category and Code.
        /// </summary>
        public virtual void CopyFrom(ModelInfo model)
        {
            _Id = model.Id;
            _Category = model.Category;
            _Code = model.Code;
            _Name = model.Name;
            _TypeId = model.TypeId;
            _Description = model.Description;
            _DefaultProfile = model.DefaultProfile;
            _TemplateId = model.TemplateId;
            _DatasetPackageId = model.DatasetPackageId;
            _Permission = model._Permission;
            _Status = model.Status;
        }

        /// <summary>
        /// The copy runs on the target, through its CopyFrom.
        /// </summary>
        public virtual void CopyTo(ModelInfo model)
        {
            model.CopyFrom(this);
        }

        /// <summary>
        /// Only Id is cleared; TemplateId, DatasetPackageId and Status keep their values.
        /// </summary>
        public virtual void ResetIds()
        {
           _Id = 0;
        }

        #endregion
      #region "Properties"

      /// <summary>
        /// Gets or sets the model id.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Base.GdmElement]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the model category.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [XmlElement(IsNullable = true)]
        [Base.GdmElement]
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }

        /// <summary>
        /// Gets or sets the model code.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [XmlElement(IsNullable = true)]
        [Base.GdmElement]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        /// <summary>
        /// Gets or sets the model name.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [XmlElement(IsNullable = true)]
        [Base.GdmElement]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the model type.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [Base.GdmElement]
        public int TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        /// <summary>
        /// Gets or sets the model description.
        /// </summary>
        [System.Runtime.Serialization.DataMember]
        [XmlElement(IsNullable = true)]
        [Base.GdmElement]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [XmlElement(IsNullable = true)]
        [Base.GdmElement]
        public string DefaultProfile
        {
            get { return _DefaultProfile; }
            set { _DefaultProfile = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [Base.GdmElement]
        public int TemplateId
        {
            get { return _TemplateId; }
            set { _TemplateId = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [Base.GdmElement]
        public int DatasetPackageId
        {
            get { return _DatasetPackageId; }
            set { _DatasetPackageId = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [XmlElement]
        [Base.GdmElement]
        public int Status
        {
            get { return _Status; }
            set { _Status = value; }
        }

        [System.Runtime.Serialization.DataMember]
        [XmlElement(IsNullable = true)]
        [Base.GdmElement]
        public virtual string Uri
        {
            // The value is rebuilt on each read, and the empty setter discards anything assigned
            // to it. Changing Category or Code is the only way to change Uri. The setter also
            // gives the property the public set that XmlSerializer requires in order to write it.
            get { return ModelUri.GetUri(_Category, _Code); }
            set {}
        }

        /// <summary>
        /// Through IPermission, callers can set Permission, whose own setter is only protected
        /// internal.
        /// </summary>
        Base.Permission Base.IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// Gets permission of the current user on the entity.
        /// </summary>
        [Base.GdmElement(Base.GdmElementFlags.Ignore)]
        [XmlIgnore]
        public Base.Permission Permission
        {
            get { return _Permission; }
            protected internal set { _Permission = value; }
        }

        /// <summary>
        /// Gets the permission(s) of the current user as a human readable text.
        /// </summary>
        [Base.GdmElement]
        [XmlIgnore]
        public string PermissionText
        {
            get { return Base.BaseExtensions.GetPermissionText(Permission); }
        }

        public bool HasPermission(Base.Permission permission)
        {
            // All requested flags must be present: asking for two flags when only one is held
            // returns false. A zero argument always yields true.
            return ((Permission & permission) == permission);
        }

        [XmlIgnore]
        public bool HasTemplate
        {
            // Only a positive id counts, so 0 and negative values mean no template.
            get { return _TemplateId > 0; }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        [XmlIgnore]
        public PropertyCheckState PropertyCheckState
        {
            // The state is not stored separately; it is decoded from Status on each read and
            // encoded back into Status on each write.
            get { return ModelStatuses.GetPropertyCheckState(_Status); }
            set { _Status = ModelStatuses.SetPropertyCheckState(_Status, value); }
        }
        #endregion
        public override string ToString()
        {
            // Because the result is Uri, it changes whenever Category or Code changes.
            return Uri;
        }
    }
}

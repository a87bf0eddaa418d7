/*
 * Describes a finaliser profile: a code, name, description, system flag and a lazily created list
 * of service items, plus an id and uri that are derived from the code. XML and JSON readers
 * deserialize into a temporary profile and copy it onto this one through CopyFrom, which Clone and
 * CopyTo also use. Permission and Tag live only in memory: they are excluded from XML and are not
 * copied.
 */
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [System.Runtime.Serialization.DataContract]
    [Guid("5BEA6104-65B5-41E9-B4F6-EA0214C9838E")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_FinaliserProfile))]
    [XmlType(Namespace="java:com.lorvidex.curvebuilder.entity")]
    public class FinaliserProfile : IEntity<FinaliserProfile>, IMetaType, IIdentifier, IPermission, _FinaliserProfile
    {
        #region Methods

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<FinaliserProfile>(xml));
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<FinaliserProfile>(json));
        }

        public FinaliserProfile Clone()
        {
            var profile = new FinaliserProfile();

            CopyTo(profile);

            return profile;
        }

        public virtual void CopyFrom(FinaliserProfile profile)
        {
            // Copies the backing fields directly so a null service list stays null instead of
            // being created by the Services getter.
            _Code = profile._Code;
            _Name = profile._Name;
            _Description = profile._Description;
            _IsSystem = profile._IsSystem;

            // The copy gets the result of Clone rather than the source's own ServiceItems
            // reference. Permission and Tag are not copied, so a clone starts with full
            // permissions and no tag.
            _Services = profile._Services?.Clone();
        }

        public virtual void CopyTo(FinaliserProfile profile)
        {
            profile.CopyFrom(this);
        }

        #endregion

        #region Properties

        private string _Code;
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        private string _Name;
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        private string _Description;
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        private bool _IsSystem;
        /// <summary>
        /// Serialized under the name "System" in both XML and data contracts.
        /// </summary>
        [XmlElement("System")]
        [System.Runtime.Serialization.DataMember(Name = "System")]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public bool IsSystem
        {
            get { return _IsSystem; }
            set { _IsSystem = value; }
        }

        private ServiceItems _Services;
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember]
        [GdmElement(GdmElementFlags.LazyData)]
        public ServiceItems Services
        {
            // Created on first read, so reading Services never returns null.
            get { return _Services ?? (_Services = new ServiceItems()); }
            set { _Services = value; }
        }

        /// <summary>
        /// Reads the field directly so checking does not create an empty list.
        /// </summary>
        public bool HasServices => _Services != null && _Services.Count > 0;

        [XmlIgnore]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public int Id
        {
            // Derived from Code on every read; the setter discards its value, so assigning Id has
            // no effect and it changes only when Code does.
            get { return CoreGlobals.ComputeId(Code, true); }
            set { }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.InsertUpdate)]
        public string Uri
        {
            // Also derived from the code; assignments are ignored.
            get { return UriBase.GetUri("finaliserprofile", _Code); }
            set { }
        }

        /// <summary>
        /// The interface setter is public, so callers working through IPermission can change
        /// permissions that the class's own setter limits to this assembly and subclasses.
        /// </summary>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// A new profile starts with every permission (create, read, delete, write, execute); only this assembly and subclasses can
        /// change them.
        /// </summary>
        private Permission _Permission = Permission.Create | Permission.Read | Permission.Delete | Permission.Write | Permission.Execute;
        [XmlIgnore]
        [GdmElement(GdmElementFlags.ExtendFirst)]
        public Permission Permission
        {
            get { return _Permission; }
            protected internal set { _Permission = value; }
        }

        [GdmElement(GdmElementFlags.InsertUpdate)]
        [XmlIgnore]
        public string PermissionText
        {
            get { return Permission.GetPermissionText(); }
        }

        public bool HasPermission(Permission permission)
        {
            // True only if every requested flag is set, e.g. with Read|Write, asking for
            // Read|Execute gives false; asking for no flags gives true.
            return (Permission & permission) == permission;
        }

        private object _Tag;
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public string DisplayName => this.GetDisplayName();

        #endregion
    }
}

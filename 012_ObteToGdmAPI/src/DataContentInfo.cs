/*
 * Holds the summary fields of one data content entry: an id, a code, a name, details, an
 * importance value, three responsible-party strings and a supplier id. It also moves those fields
 * in and out of XML and JSON through BaseGlobals. The From methods parse into a temporary instance
 * and copy its fields onto this one, so existing references see the new values. Clone, CopyTo and
 * both From methods all go through CopyFrom, so a new stored field must be added there to survive
 * cloning and parsing. Uri is computed from Code, and Permission is a flag set that starts at
 * FullControl.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
  /// <summary>
  /// Provides basic information about a <see cref="DataContent" /> object. This class cannot be inherited.
  /// </summary>
  [Serializable, DataContract, Guid("2C503CAF-AAF6-4C31-AB11-A8F18523FCB6"), ComDefaultInterface(typeof(_DataContentInfo)), ClassInterface(ClassInterfaceType.None), XmlType(Namespace = "java:com.lorvidex.datacontent")]
  public class DataContentInfo : IEntity<DataContentInfo>, IReadOnlyEntity<DataContentInfo>, ICloneable<DataContentInfo>, ICopyable<DataContentInfo>, IReplicable, IMetaType, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, _DataContentInfo
  {
    #region Overrides

        /// <summary>
        /// Fields marked XmlIgnore are left out: Uri, IsSystem, Permission, PermissionText and Tag.
        /// The three responsible fields are written under the RespQuality, RespOwner and
        /// RespLicense element names.
        /// </summary>
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Overwrites this instance through CopyFrom instead of returning a new object, so existing
        /// references see the parsed values. Permission is not in the xml or json, so it is kept.
        /// </summary>
        public virtual void FromXml(string xml) => CopyFromKeepingPermission(BaseGlobals.ConvertFromXml<DataContentInfo>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// The parse runs before any assignment. If it throws, or returns null so that CopyFrom
        /// fails on its first read, this instance is left unchanged.
        /// </summary>
        public virtual void FromJson(string json) => CopyFromKeepingPermission(BaseGlobals.ConvertFromJson<DataContentInfo>(json));

        /// <summary>
        /// CopyFrom also overwrites _Permission, so the current value is saved first and written
        /// back afterwards. Without this, the parsed instance's permission would replace the
        /// caller's.
        /// </summary>
        private void CopyFromKeepingPermission(DataContentInfo content)
        {
            var permission = _Permission;
            CopyFrom(content);
            _Permission = permission;
        }

        /// <summary>
        /// The new instance is filled through CopyTo, which is CopyFrom with the roles swapped. The
        /// clone therefore receives Permission as well, but Tag stays null.
        /// </summary>
        public virtual DataContentInfo Clone()
        {
            DataContentInfo clone = new DataContentInfo();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Copies every stored field except Tag. Uri needs no copy because it is derived from Code.
        /// A null argument throws on reading content.Id, before any field is assigned.
        /// </summary>
        public virtual void CopyFrom(DataContentInfo content)
        {
            _Id = content.Id;
            _Code = content.Code;
            _Name = content.Name;
            _Details = content.Details;
            _Importance = content.Importance;
            _ResponsibleQuality = content.ResponsibleQuality;
            _ResponsibleOwner = content.ResponsibleOwner;
            _ResponsibleLicense = content.ResponsibleLicense;
            _SupplierId = content.SupplierId;
            _Permission = content.Permission;
        }

        public virtual void CopyTo(DataContentInfo content) => content.CopyFrom(this);

        #endregion

        #region Members

        private int _Id;
        [DataMember, GdmElement(GdmElementFlags.GetSet)]
        public int Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        private string _Code;
        [DataMember, GdmElement(GdmElementFlags.GetSet), XmlElement(IsNullable = true)]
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

        private string _Name;
        [DataMember, GdmElement(GdmElementFlags.GetSet), XmlElement(IsNullable = true)]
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

        private string _Details;
        [DataMember, GdmElement(GdmElementFlags.GetSet), XmlElement(IsNullable = true)]
        public string Details
        {
            get
            {
                return _Details;
            }
            set
            {
                _Details = value;
            }
        }

        private int _Importance;
        [DataMember, GdmElement(GdmElementFlags.GetSet)]
        public int Importance
        {
            get
            {
                return _Importance;
            }
            set
            {
                _Importance = value;
            }
        }

        private string _ResponsibleQuality;
        [DataMember(Name = "RespQuality"), GdmElement(GdmElementFlags.GetSet), XmlElement("RespQuality", IsNullable = true)]
        public string ResponsibleQuality
        {
            get
            {
                return _ResponsibleQuality;
            }
            set
            {
                _ResponsibleQuality = value;
            }
        }

        private string _ResponsibleOwner;
        [DataMember(Name = "RespOwner"), GdmElement(GdmElementFlags.GetSet), XmlElement("RespOwner", IsNullable = true)]
        public string ResponsibleOwner
        {
            get
            {
                return _ResponsibleOwner;
            }
            set
            {
                _ResponsibleOwner = value;
            }
        }

        private string _ResponsibleLicense;
        [DataMember(Name = "RespLicense"), GdmElement(GdmElementFlags.GetSet), XmlElement("RespLicense", IsNullable = true)]
        public string ResponsibleLicense
        {
            get
            {
                return _ResponsibleLicense;
            }
            set
            {
                _ResponsibleLicense = value;
            }
        }

        private int _SupplierId;
        [DataMember, GdmElement(GdmElementFlags.GetSet)]
        public int SupplierId
        {
            get
            {
                return _SupplierId;
            }
            set
            {
                _SupplierId = value;
            }
        }

        [GdmElement(GdmElementFlags.GetSet), XmlIgnore]
        public string Uri
        {
            get
            {
                return "datacontent://" + Code;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reads always return false and writes are ignored.
        /// </summary>
        [DataMember, GdmElement(GdmElementFlags.GetSet), XmlIgnore]
        bool IMetaType.IsSystem
        {
            get
            {
                return false;
            }
            set
            {
            }
        }

        Permission IPermission.Permission
        {
            get
            {
                return Permission;
            }
            set
            {
                Permission = value;
            }
        }

        /// <summary>
        /// Every new instance starts with FullControl. The public setter is limited to derived
        /// classes and this assembly, but IPermission.Permission above assigns it for anyone
        /// holding the interface.
        /// </summary>
        private Permission _Permission = Permission.FullControl;
        [GdmElement(GdmElementFlags.Get), XmlIgnore]
        public Permission Permission
        {
            get
            {
                return _Permission;
            }
            protected internal set
            {
                _Permission = value;
            }
        }

        [GdmElement(GdmElementFlags.GetSet), XmlIgnore]
        public string PermissionText
        {
            get
            {
                return Permission.GetPermissionText();
            }
        }

        /// <summary>
        /// True only when every requested bit is held. With held bits 0b0110, asking for 0b0010
        /// gives true, and asking for 0b0011 gives false because 0b0001 is missing. Asking for no
        /// bits always gives true.
        /// </summary>
        public bool HasPermission(Permission permission)
        {
            return (Permission & permission) == permission;
        }

        public string DisplayName
        {
            get
            {
                return this.GetDisplayName();
            }
        }

        /// <summary>
        /// Caller-owned value that is not written to XML and that CopyFrom does not carry over.
        /// </summary>
        private object _Tag;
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

        #region Constructors

        public DataContentInfo()
        {
            _Id = 0;
        }

        public DataContentInfo(string code, string name) : this(code, name, null) { }

        /// <summary>
        /// Chains to the parameterless constructor first, so Id is 0 and Permission is FullControl.
        /// The fields not set here keep 0 or null.
        /// </summary>
        public DataContentInfo(string code, string name, string details) : this()
        {
            _Code = code;
            _Name = name;
            _Details = details;
        }

        #endregion
  }
}

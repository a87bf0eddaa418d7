/*
 * Describes one accessor entry with Id, Name, an accessor string, Description and an IsSystem
 * flag, and exposes it to COM through _AccessType. It saves itself to XML and JSON through
 * BaseGlobals. Loading always fills the existing object in place: the text is read into a
 * temporary instance, then CopyFrom copies its fields in. FromXml and FromJson differ in which
 * current values they keep. Permission starts as FullControl, and AccessorType, Attributes,
 * PermissionText and Uri are worked out again on every read from the stored fields.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Xml;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// ClassInterfaceType.None means COM clients see only the _AccessType interface, not a
    /// generated class interface. The XML element type is named DataAccess, not AccessType.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_AccessType))]
    [Guid("3D21B255-A4F8-4824-AB75-459026685E90")]
    [DataContract]
    [Serializable]
    [XmlType(TypeName = "DataAccess", Namespace = "java:com.lorvidex.data.accessor")]
    public class AccessType : IEntity<AccessType>, IReplicable, IMetaType, IPermission, _AccessType
    {
        #region BASE OBJECTS
        #region VARIABLES

        private int _Id;

        private string _Name;

        private string _Accessor;

        private string _Description;

        private bool _IsSystem;

        /// <summary>
        /// Tag is left out of XML, and CopyFrom does not copy it, so Clone and both From methods
        /// leave it untouched.
        /// </summary>
        private object _Tag;

        #endregion
        #region METHODS
        #region INTERFACE IEntity

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary instance and copies its fields in, so this object
            // keeps its identity. Tag is not copied, and Permission and IsSystem, which are
            // ignored by XML, keep their current values.
            var permission = _Permission;
            var isSystem = _IsSystem;
            CopyFrom(BaseGlobals.ConvertFromXml<AccessType>(xml));
            _Permission = permission;
            _IsSystem = isSystem;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            // Only Permission is kept here. IsSystem is a DataMember, so unlike in FromXml it
            // takes the value read from the JSON.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<AccessType>(json));
            _Permission = permission;
        }

        /// <summary>
        /// Clone copies through CopyTo and then CopyFrom, so the copy has the same fields except
        /// Tag, which stays null.
        /// </summary>
        public AccessType Clone()
        {
            var dup = new AccessType();
            CopyTo(dup);
            return dup;
        }

        /// <summary>
        /// The argument must not be null. Permission is written straight to the field, so this
        /// works even though the property setter is protected internal.
        /// </summary>
        public virtual void CopyFrom(AccessType type)
        {
            _Id = type.Id;
            _Name = type.Name;
            _Accessor = type.Accessor;
            _Description = type.Description;
            _IsSystem = type.IsSystem;
            _Permission = type.Permission;
        }

        public virtual void CopyTo(AccessType type)
        {
            type.CopyFrom(this);
        }

        #endregion

        #endregion
        #region PROPERTIES
        #region INTERFACE _AccessType

        [DataMember]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public int Id
        {
            [DebuggerStepThrough]
            get { return _Id; }
            [DebuggerStepThrough]
            set { _Id = value; }
        }

        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public string Name
        {
            [DebuggerStepThrough]
            get { return _Name; }
            [DebuggerStepThrough]
            set { _Name = value; }
        }

        /// <summary>
        /// Through IMetaType, Code reads and writes Accessor, so setting Code changes the stored
        /// accessor string.
        /// </summary>
        string IMetaType.Code
        {
            get { return Accessor; }
            set { Accessor = value; }
        }

        /// <summary>
        /// The property is written as DataClass in both data-contract and XML output, so any
        /// outside document must use that name.
        /// </summary>
        [DataMember(Name = "DataClass")]
        [XmlElement("DataClass", IsNullable = true)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public string Accessor
        {
            [DebuggerStepThrough]
            get { return _Accessor; }
            [DebuggerStepThrough]
            set { _Accessor = value; }
        }

        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public string Description
        {
            [DebuggerStepThrough]
            get { return _Description; }
            [DebuggerStepThrough]
            set { _Description = value; }
        }

        /// <summary>
        /// IsSystem goes into data-contract and JSON output but is left out of XML.
        /// </summary>
        [DataMember]
        [XmlIgnore]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public bool IsSystem
        {
            [DebuggerStepThrough]
            get
            {
                return _IsSystem;
            }
            [DebuggerStepThrough]
            set { _IsSystem = value; }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public AccessorType AccessorType
        {
            // Nothing is cached: each read runs the current _Accessor value through
            // BaseGlobals.GetAccessorType again.
            get { return BaseGlobals.GetAccessorType(_Accessor); }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Export)]
        public BaseTypeAttribute Attributes
        {
            get { return BaseExtensions.GetAttributes(AccessorType); }
        }

        /// <summary>
        /// The class setter is protected internal, but this explicit implementation lets any caller
        /// holding an IPermission reference set Permission.
        /// </summary>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// A new instance starts with FullControl until CopyFrom or a setter changes it.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Export)]
        public Permission Permission
        {
            [DebuggerStepThrough]
            get { return _Permission; }
            [DebuggerStepThrough]
            protected internal set { _Permission = value; }
        }

        [XmlIgnore]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public string PermissionText
        {
            get { return BaseExtensions.GetPermissionText(Permission); }
        }

        public bool HasPermission(Permission permission)
        {
            // Returns true only if every requested flag is set. A request with no bits set always
            // passes, because x & 0 equals 0.
            return (this.Permission & permission) == permission;
        }

        public string DisplayName
        {
            get { return this.GetDisplayName("{0} ({1})", TextCasing.NoChange); }
        }

        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        [XmlIgnore]
        public string Uri
        {
            get { return "accessor://" + Name; }
            set { ; }
        }

        [XmlIgnore]
        public object Tag
        {
            [DebuggerStepThrough]
            get { return _Tag; }
            [DebuggerStepThrough]
            set { _Tag = value; }
        }
        #endregion
        #endregion
        #region CONSTRUCTORS

        public AccessType() {; }

        public AccessType(string name, string accessor, string description)
        {
            _Id = 0;
            _Name = name;
            _Accessor = accessor;
            _Description = description;
        }

        #endregion
        #endregion
    }
}

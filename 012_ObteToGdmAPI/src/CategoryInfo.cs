//============================================================================//
// C A T E G O R Y   I N F O                                                  //
//============================================================================//

using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Guid("F8DA41E6-5E9B-4093-9119-F0A581863947")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_CategoryInfo))]

    [DataContract]
    [Serializable]
    [XmlType(Namespace = "java:com.lorvidex.types.type")]

    public class CategoryInfo : IEntity<CategoryInfo>, IPermission, IId, IMetaType, _CategoryInfo
    {
        //========================================================================//
        // P R I V A T E   F I E L D S                                            //
        //========================================================================//
        private int _Id = 0;
        private string _Code = null;
        private string _Name = null;
        private string _Supplier = null;
        private int _Importance = 0;
        private string _Description = null;
        private bool _IsSystem = false;
        /// <summary>
        /// A new instance starts with every permission flag set; only code with internal or derived
        /// access can narrow it through the Permission setter.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        /// <summary>
        /// Serializes the contents of an object into its equivalent XML representation.
        /// </summary>
        /// <returns>An xml <see cref="String"/> that represents the serialized object.</returns>
        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml(this, typeof(CategoryInfo));
        }

        /// <summary>
        /// Deserializes an Xml string into the original object.
        /// </summary>
        /// <param name="xml">The xml string that will deserialized into the original object.</param>
        public virtual void FromXml(string xml)
        {
            // Deserialising builds a separate instance and copies its fields in, so this object
            // keeps its identity and Tag, which CopyFrom does not touch. Permission and IsSystem are
            // not in the xml, so their current values are kept.
            var permission = _Permission;
            var isSystem = _IsSystem;
            this.CopyFrom((CategoryInfo)BaseGlobals.ConvertFromXml(xml, typeof(CategoryInfo)));
            _Permission = permission;
            _IsSystem = isSystem;
        }

        /// <summary>
        /// Serializes the contents of an object into its equivalent JSON representation.
        /// </summary>
        /// <returns>An json <see cref="String"/> that represents the serialized object.</returns>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this, typeof(CategoryInfo));
        }

        /// <summary>
        /// Deserializes an JSON string into the original object.
        /// </summary>
        /// <param name="json">The json string that will deserialized into the original object.</param>
        public virtual void FromJson(string json)
        {
            // As with FromXml, the parsed result is copied field by field into this instance
            // rather than replacing it; Permission is not in the json, so it is kept.
            var permission = _Permission;
            this.CopyFrom((CategoryInfo)BaseGlobals.ConvertFromJson(json, typeof(CategoryInfo)));
            _Permission = permission;
        }

        /// <summary>
        /// Creates a copy of this instance.
        /// </summary>
        /// <returns><see cref="CategoryInfo"/></returns>
        public CategoryInfo Clone()
        {
            var info = new CategoryInfo();
            this.CopyTo(info);
            return info;
        }

        /// <summary>
        /// Copies every stored field except Tag; a null info throws at the first read. Add any new
        /// field here too, or Clone, CopyTo and the From methods will drop it.
        /// </summary>
        public virtual void CopyFrom(CategoryInfo info)
        {
            _Id = info.Id;
            _Code = info.Code;
            _Name = info.Name;
            _Supplier = info.Supplier;
            _Importance = info.Importance;
            _Description = info.Description;
            _IsSystem = info.IsSystem;
            _Permission = info.Permission;
        }

        /// <summary>
        /// Delegates to the target's CopyFrom, so an override of CopyFrom in a derived target
        /// decides what is copied.
        /// </summary>
        public virtual void CopyTo(CategoryInfo info)
        {
            info.CopyFrom(this);
        }

        /// <summary>
        /// Default Constructor (Public)
        /// </summary>
        public CategoryInfo()
        {
        }

        /// <summary>
        /// Parameterized Constructor (Public)
        /// </summary>
        /// <param name="code"></param>
        /// <param name="name"></param>
        public CategoryInfo(string code, string name) : this(0, code, name)
        {
        }

        /// <summary>
        /// Parameterized Constructor (Public)
        /// </summary>
        /// <param name="id"></param>
        /// <param name="code"></param>
        /// <param name="name"></param>
        public CategoryInfo(int id, string code, string name)
        {
            _Id = id;
            _Code = code;
            _Name = name;
        }

        /// <summary>
        /// Parameterized Constructor (Internal)
        /// </summary>
        /// <param name="item"></param>
        internal CategoryInfo(NodeItem item)
        {
            // A null item leaves the defaults: Id 0, null Code and Name, and full permissions.
            if (item == null)
            {
                return;
            }

            _Code = item.Value;
            if (item.HasChildren)
            {
                // The "Details" child feeds Description; the child names differ from the property
                // names.
                _Name = ((IEnumerable<IReadOnlyBasePropertyItem>)item.ChildItems).GetValue("Name", true);
                _Supplier = ((IEnumerable<IReadOnlyBasePropertyItem>)item.ChildItems).GetValue("Supplier", true);
                _Importance = ((IEnumerable<IReadOnlyBasePropertyItem>)item.ChildItems).GetValueAsInteger("Importance");
                _Description = ((IEnumerable<IReadOnlyBasePropertyItem>)item.ChildItems).GetValue("Details", true);
            }

            // Falls back to the code when no Name child exists or it is empty, so a node-built
            // category always has a Name equal to or set from its Code.
            if (string.IsNullOrEmpty(_Name))
            {
                _Name = _Code;
            }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        public int Id
        {
            get => _Id;
            set => _Id = value;
        }

        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        public string Code
        {
            get => _Code;
            set => _Code = value;
        }

        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        public string Supplier
        {
            get => _Supplier;
            set => _Supplier = value;
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        public int Importance
        {
            get => _Importance;
            set => _Importance = value;
        }

        [DataMember, XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        public string Description
        {
            get => _Description;
            set => _Description = value;
        }

        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        [XmlIgnore]
        public string DisplayName
        {
            get
            {
                // Code is returned when Name is null or empty, so DisplayName may still be null if
                // both are unset.
                if (!string.IsNullOrEmpty(_Name))
                    return _Name;
                return _Code;
            }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        [XmlIgnore]
        public bool IsSystem
        {
            get => _IsSystem;
            set => _IsSystem = value;
        }

        /// <summary>
        /// Gets/sets permissions for this object.
        /// </summary>
        Permission IPermission.Permission
        {
            // The explicit interface member routes through the public property, so interface
            // callers can also set permissions despite its restricted setter.
            get => this.Permission;
            set => this.Permission = value;
        }

        /// <summary>
        /// Gets/sets permissions for this object.
        /// </summary>
        [GdmElement(GdmElementFlags.Permission)]
        [XmlIgnore]
        public Permission Permission
        {
            get => _Permission;
            protected internal set => _Permission = value;
        }

        /// <summary>
        /// Returns permission result as a string which can be interpreted by the IRuleSettings.GetTokenListFunction.
        /// </summary>
        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        [XmlIgnore]
        public string PermissionText => Permission.GetPermissionText();

        /// <summary>
        /// Method to check for existing permission
        /// </summary>
        /// <param name="permission">Permission to check if it exists</param>
        /// <returns>true if permission exists; otherwise, false.</returns>
        public bool HasPermission(Permission permission)
        {
            // True only when every requested flag is present; asking for a combination such as
            // Read | Write fails if either is missing, and Permission 0 always returns true.
            return (Permission & permission) == permission;
        }

        [GdmElement(GdmElementFlags.Signature | GdmElementFlags.Help)]
        [XmlIgnore]
        public string Uri
        {
            get => @"model://" + Code;
            set { }
        }

        [XmlIgnore]
        public object Tag { get; set; }
    }
}

/*
 * Describes one output file: Id, code, name, details, type, delivery calendar, as-of date, three
 * URIs, enabled and system flags, a property list and a permission mask. State moves between
 * instances through CopyFrom, which Clone and CopyTo use and which the XML and JSON loaders apply
 * to a freshly parsed instance. The loaders save Permission, and for XML also IsSystem, before
 * that copy and restore them afterwards, so those values survive a reload. Uri is built from Code
 * and ignores assignment. Tag exists only in memory.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable()]
    [DataContract, ComDefaultInterface(typeof(_DataOutputFileInfo)), ClassInterface(ClassInterfaceType.None), XmlType(Namespace = "java:com.lorvidex.datacontent")]
    [Guid("A39ABF09-A186-4748-A900-BF02459B7830")]
    public class DataOutputFileInfo : IEntity<DataOutputFileInfo>, IMetaType, IIdentifier, IId, IReadOnlyId, IUri, IReadOnlyUri, IPermission, IReadOnlyPermission, IProperties, _DataOutputFileInfo
    {
        private int _Id;
        private string _Code;
        private string _Name;
        private string _Details;
        private string _DeliveryCal;
        private bool _IsEnabled;
        private DateTime _AsOfDate;
        private string _ContentUri;
        private string _TransformerUri;
        private string _FileType;
        private string _RangeUri;
        private bool _IsSystem;
        /// <summary>
        /// An object set by the caller and held only in memory: it is marked XmlIgnore, and neither
        /// CopyFrom nor Clone carries it over.
        /// </summary>
        private object _Tag;

        public virtual string ToXml()
        {
            return BaseGlobals.ConvertToXml<DataOutputFileInfo>(this);
        }

        public virtual void FromXml(string xml)
        {
            // Replaces this object's state with the parsed copy. Id and the other members are taken
            // through CopyFrom; Permission and IsSystem are not in the XML, so they are kept.
            var permission = _Permission;
            var isSystem = _IsSystem;
            CopyFrom(BaseGlobals.ConvertFromXml<DataOutputFileInfo>(xml));
            _Permission = permission;
            _IsSystem = isSystem;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            // A JSON load keeps only Permission. IsSystem is taken from the parsed object because
            // it is a DataMember.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<DataOutputFileInfo>(json));
            _Permission = permission;
        }

        public DataOutputFileInfo Clone()
        {
            // The new instance starts with an empty Properties list and FullControl permission,
            // and CopyTo then replaces both with this object's values.
            DataOutputFileInfo c = new DataOutputFileInfo();
            CopyTo(c);
            return c;
        }

        public virtual void CopyFrom(DataOutputFileInfo outputFile)
        {
            // Id is copied as well, so a clone keeps the same Id until ResetIds is called on it.
            _Id = outputFile.Id;
            _Code = outputFile.Code;
            _Name = outputFile.Name;
            _Details = outputFile.Details;
            _FileType = outputFile.FileType;
            _DeliveryCal = outputFile.DeliveryCal;
            _IsEnabled = outputFile.IsEnabled;
            _AsOfDate = outputFile.AsOfDate;
            _ContentUri = outputFile.ContentUri;
            _TransformerUri = outputFile.TransformerUri;
            _RangeUri = outputFile.RangeUri;
            _IsSystem = outputFile.IsSystem;
            // Permission is overwritten from the source here, so FromXml and FromJson must put
            // their saved value back after this call.
            Permission = outputFile.Permission;
            // A null or empty source list yields a new empty list rather than null, so Properties
            // is non-null after any copy. A non-empty list is cloned, so the two objects share no
            // list.
            _Properties = outputFile.HasProperties ? outputFile.Properties.Clone() : new PropertyItems();
        }

        public virtual void CopyTo(DataOutputFileInfo outputFile)
        {
            outputFile.CopyFrom(this);
        }

        public virtual void ResetIds()
        {
            // Only the Id is cleared. Code and the URIs stay, so lookups by code or Uri still find
            // the object.
            _Id = 0;
        }

        [DataMember(Name = "Id"), GdmElement(GdmElementFlags.IO)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "Code"), GdmElement(GdmElementFlags.IO)]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "Name"), GdmElement(GdmElementFlags.IO)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "Details"), GdmElement(GdmElementFlags.IO)]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "FileType"), GdmElement(GdmElementFlags.IO)]
        public string FileType
        {
            get { return _FileType; }
            set { _FileType = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "DeliveryCal"), GdmElement(GdmElementFlags.IO)]
        public string DeliveryCal
        {
            get { return _DeliveryCal; }
            set { _DeliveryCal = value; }
        }

        [XmlElement(IsNullable = false), DataMember(Name = "AsOfDate"), GdmElement(GdmElementFlags.IO)]
        public DateTime AsOfDate
        {
            // Stored after GetLocalDateTime and read back through GetSerializableDateTime, the
            // same pair the search-criteria dates use.
            get { return _AsOfDate.GetSerializableDateTime(); }
            set { _AsOfDate = value.GetLocalDateTime(); }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "ContentUri"), GdmElement(GdmElementFlags.IO)]
        public string ContentUri
        {
            get { return _ContentUri; }
            set { _ContentUri = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "TransformerUri"), GdmElement(GdmElementFlags.IO)]
        public string TransformerUri
        {
            get { return _TransformerUri; }
            set { _TransformerUri = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "RangeUri"), GdmElement(GdmElementFlags.IO)]
        public string RangeUri
        {
            get { return _RangeUri; }
            set { _RangeUri = value; }
        }

        [DataMember(Name = "IsEnabled"), GdmElement(GdmElementFlags.IO)]
        public bool IsEnabled
        {
            get { return _IsEnabled; }
            set { _IsEnabled = value; }
        }

        /// <summary>
        /// Sent through DataContract JSON but excluded from XML, so FromXml keeps the current
        /// IsSystem.
        /// </summary>
        [XmlIgnore(), DataMember(Name = "IsSystem"), GdmElement(GdmElementFlags.IO)]
        public bool IsSystem
        {
            get { return _IsSystem; }
            set { _IsSystem = value; }
        }

        [XmlElement(IsNullable = true), DataMember(Name = "Properties"), GdmElement(GdmElementFlags.OUT)]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }
        /// <summary>
        /// This explicit implementation gives a public setter through the interface, while the
        /// class's own Permission setter is protected internal.
        /// </summary>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        [XmlIgnore(), GdmElement(GdmElementFlags.IN)]
        public Permission Permission
        {
            get { return _Permission; }
            // Code outside this assembly and its derived types can change Permission only through
            // IPermission, CopyFrom or the two load methods.
            protected internal set { _Permission = value; }
        }

        [XmlIgnore(), GdmElement(GdmElementFlags.IO)]
        public string PermissionText
        {
            get { return Permission.GetPermissionText(); }
        }

        /// <summary>
        /// True only when every bit of the argument is also set in Permission. For example, a mask
        /// holding 0b0110 grants 0b0100 but not 0b0101, because 0b0110 &amp; 0b0101 is 0b0100. A
        /// zero argument always returns true.
        /// </summary>
        public bool HasPermission(Permission permission)
        {
            return ((Permission & permission) == permission);
        }

        public string DisplayName
        {
            get { return this.GetDisplayName(); }
        }

        [XmlIgnore(), GdmElement(GdmElementFlags.IO)]
        public string Uri
        {
            // Computed from Code alone, so two objects with the same Code have the same Uri. With
            // a null Code it is just the prefix.
            get { return "dataoutputfile://" + Code; }
            // Assignments are accepted and ignored.
            set { /* read only */ }
        }

        [XmlIgnore()]
        public bool HasProperties
        {
            get { return _Properties != null && _Properties.Count > 0; }
        }

        [XmlIgnore()]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>
        /// Field initializers run before any constructor body, so every new instance starts with an
        /// empty list and FullControl.
        /// </summary>
        private PropertyItems _Properties = new PropertyItems();
        private Permission _Permission = Permission.FullControl;

        public DataOutputFileInfo()
        { }

        /// <summary>
        /// Chains to the three-argument constructor with null details, which runs the default
        /// constructor first.
        /// </summary>
        public DataOutputFileInfo(string code, string name)
            : this(code, name, null)
        { }

        public DataOutputFileInfo(string code, string name, string details)
            : this()
        {
            _Code = code;
            _Name = name;
            _Details = details;
        }
    }
}

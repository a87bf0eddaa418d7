/*
 * Holds one dataset package record with a code, a name, details and two linked Ids, and moves it
 * between XML, JSON and other instances. CopyFrom is the one place where fields are overwritten.
 * Clone and CopyTo call it on the target, and FromXml and FromJson call it through a wrapper that
 * keeps the current Permission. Tag is never copied. Uri, PermissionText and DisplayName are
 * worked out on each read, and IsSystem is fixed at false through IMetaType.
 */
#nullable disable
using ObteTo.Gdm.Base;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [DataContract]
    [XmlType(Namespace = "java:com.lorvidex.datacontent")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DatasetPackage))]
    [Guid("7ED171F1-9952-4017-9F0D-668C57CFA9F5")]
    public class DatasetPackage : IEntity<DatasetPackage>, IMetaType, IPermission, _DatasetPackage
    {
        private int _Id;
        private string _Code;
        private string _Name;
        private string _Details;
        private int _PackageId;
        private int _ContentSetId;
        /// <summary>
        /// New packages start with FullControl; imports keep the current value, while CopyFrom and
        /// Clone take the source's value.
        /// </summary>
        private Permission _Permission = Permission.FullControl;
        private object _Tag;

        public virtual string ToXml()
            => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Every field except Tag and Permission is replaced. Permission is XmlIgnore, so the
        /// current one is kept.
        /// </summary>
        public virtual void FromXml(string xml)
            => CopyFromKeepingPermission(BaseGlobals.ConvertFromXml<DatasetPackage>(xml));

        public virtual string ToJson()
            => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json)
            => CopyFromKeepingPermission(BaseGlobals.ConvertFromJson<DatasetPackage>(json));

        /// <summary>
        /// Permission has no DataMember and is XmlIgnore, so the deserialized copy cannot hold the
        /// real value; restoring it after CopyFrom keeps this instance's own permission.
        /// </summary>
        private void CopyFromKeepingPermission(DatasetPackage datasetPackage)
        {
            var permission = _Permission;
            CopyFrom(datasetPackage);
            _Permission = permission;
        }

        public DatasetPackage Clone()
        {
            // The clone gets every stored field, including Permission, but starts with a null Tag.
            var clone = new DatasetPackage();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// A null source throws on the first property read. Unlike DataSubscription there is no
        /// child collection here, so every copied value is a number, a string or the permission.
        /// </summary>
        public virtual void CopyFrom(DatasetPackage datasetPackage)
        {
            _Id = datasetPackage.Id;
            _Code = datasetPackage.Code;
            _Name = datasetPackage.Name;
            _Details = datasetPackage.Details;
            _PackageId = datasetPackage.PackageId;
            _ContentSetId = datasetPackage.ContentSetId;
            _Permission = datasetPackage.Permission;
        }

        public virtual void CopyTo(DatasetPackage datasetPackage)
            => datasetPackage.CopyFrom(this);

        /// <summary>
        /// Only this record's Id is cleared; PackageId and ContentSetId are left unchanged.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;
        }

        [GdmElement]
        [DataMember]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        [GdmElement]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Code
        {
            get { return _Code; }
            set { _Code = value; }
        }

        [GdmElement]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        [GdmElement]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Details
        {
            get { return _Details; }
            set { _Details = value; }
        }

        [GdmElement]
        [DataMember]
        public int PackageId
        {
            get { return _PackageId; }
            set { _PackageId = value; }
        }

        [GdmElement]
        [DataMember]
        public int ContentSetId
        {
            get { return _ContentSetId; }
            set { _ContentSetId = value; }
        }

        [GdmElement]
        [XmlIgnore]
        public string Uri
        {
            // Assignments are dropped; the value is always the prefix plus Code, or just the
            // prefix when Code is null.
            get { return "datasetpackage://" + Code; }
            set { }
        }

        /// <summary>
        /// Always false, and the setter discards its value; it is reachable only through IMetaType.
        /// </summary>
        [GdmElement]
        [XmlIgnore]
        [DataMember]
        bool IMetaType.IsSystem
        {
            get { return false; }
            set { }
        }

        [GdmElement(GdmElementFlags.CopyTo)]
        [XmlIgnore]
        public Permission Permission
        {
            get { return _Permission; }
            protected internal set { _Permission = value; }
        }

        [GdmElement]
        [XmlIgnore]
        public string PermissionText
            => Permission.GetPermissionText();

        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
        }

        /// <summary>
        /// Needs every requested bit: with bits A and B held, asking for A gives true, and asking
        /// for A plus C gives false. An empty request always gives true.
        /// </summary>
        public bool HasPermission(Permission permission)
            => (Permission & permission) == permission;

        public string DisplayName
        {
            get { return this.GetDisplayName("{0} ({1})"); }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public DatasetPackage() { }

        /// <summary>
        /// Leaves Details null.
        /// </summary>
        public DatasetPackage(string code, string name)
            : this(code, name, null)
        { }

        /// <summary>
        /// Sets only the code, name and details; Id, PackageId and ContentSetId stay 0 and
        /// Permission stays FullControl.
        /// </summary>
        public DatasetPackage(string code, string name, string details)
            : this()
        {
            _Code = code;
            _Name = name;
            _Details = details;
        }
    }
}

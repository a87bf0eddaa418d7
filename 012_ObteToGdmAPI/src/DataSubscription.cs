/*
 * Holds one data subscription record and moves it between XML, JSON and other instances. Every
 * import path ends in CopyFrom, which overwrites every stored field except Tag. FromXml and
 * FromJson wrap CopyFrom to keep the current Permission, and FromXml also keeps IsSystem because
 * XML never carries it. Clone and CopyTo run CopyFrom in the other direction, so a field left out
 * of CopyFrom is lost by Clone, FromXml and FromJson alike. Uri, PermissionText, DisplayName and
 * HasProperties are worked out on each read and never stored.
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
    [ComDefaultInterface(typeof(_DataSubscription))]
    [Guid("AD6273F5-A05E-49B8-AC6F-7AAF59CD5164")]
    public class DataSubscription : IEntity<DataSubscription>, IProperties, IPermission, IId, IMetaType, _DataSubscription
    {
        private int _Id;
        private string _Code;
        private string _Name;
        private string _Description;
        private string _Email;
        private string _MessageLocation;
        private bool _SendNotification;
        private bool _IsActive;
        private int _Notification;
        private string _ActionGroup;
        private string _Message;
        private int _OutputFileId;
        /// <summary>
        /// Marked XmlIgnore but DataMember, so it is written to JSON and data contract copies but
        /// not to XML; FromXml keeps the current value.
        /// </summary>
        private bool _IsSystem;
        /// <summary>
        /// Starts as an empty collection, so a fresh instance has HasProperties false; it can still
        /// become null through the setter.
        /// </summary>
        private PropertyItems _Properties = new PropertyItems();
        /// <summary>
        /// New instances start with FullControl; XML and JSON imports keep whatever value is here,
        /// while CopyFrom and Clone take the source's value.
        /// </summary>
        private Permission _Permission = Permission.FullControl;
        /// <summary>
        /// CopyFrom never copies Tag and the property is XmlIgnore, so Tag survives FromXml and
        /// FromJson and is left null on a Clone.
        /// </summary>
        private object _Tag;

        public virtual string ToXml()
            => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// IsSystem and Permission are both XmlIgnore, so IsSystem, Permission and Tag are kept.
        /// </summary>
        public virtual void FromXml(string xml)
        {
            // Saved first because the XML copy always has IsSystem at false, and CopyFrom would
            // otherwise clear a true value here.
            var isSystem = _IsSystem;
            CopyFromKeepingPermission(BaseGlobals.ConvertFromXml<DataSubscription>(xml));
            _IsSystem = isSystem;
        }

        public virtual string ToJson()
            => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json)
            => CopyFromKeepingPermission(BaseGlobals.ConvertFromJson<DataSubscription>(json));

        /// <summary>
        /// Permission has no DataMember and is XmlIgnore, so a deserialized copy never holds the
        /// real value; saving and restoring it stops CopyFrom from replacing it with the copy's
        /// default.
        /// </summary>
        private void CopyFromKeepingPermission(DataSubscription subscription)
        {
            var permission = _Permission;
            CopyFrom(subscription);
            _Permission = permission;
        }

        public DataSubscription Clone()
        {
            // Permission and IsSystem are copied into the clone, but Tag is not, so the clone
            // starts with a null Tag.
            var clone = new DataSubscription();
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// A null source throws when its first property is read. Properties is taken through
        /// Clone() rather than as the source's reference, and a null source collection becomes a
        /// new empty one.
        /// </summary>
        public virtual void CopyFrom(DataSubscription subscription)
        {
            _Id = subscription.Id;
            _Code = subscription.Code;
            _Name = subscription.Name;
            _Description = subscription.Description;
            _Email = subscription.Email;
            _MessageLocation = subscription.MessageLocation;
            _SendNotification = subscription.SendNotification;
            _IsActive = subscription.IsActive;
            _Notification = subscription.Notification;
            _ActionGroup = subscription.ActionGroup;
            _Message = subscription.Message;
            _OutputFileId = subscription.OutputFileId;
            _IsSystem = subscription.IsSystem;
            _Permission = subscription.Permission;
            _Properties = subscription.Properties != null ? subscription.Properties.Clone() : new PropertyItems();
        }

        /// <summary>
        /// Runs the target's CopyFrom, so any override of CopyFrom on the target decides what is
        /// copied.
        /// </summary>
        public virtual void CopyTo(DataSubscription subscription)
            => subscription.CopyFrom(this);

        /// <summary>
        /// Clears this record's Id to 0 and passes the reset on to the property items when
        /// Properties is not null.
        /// </summary>
        public virtual void ResetIds()
        {
            _Id = 0;
            _Properties?.ResetIds();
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
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }

        [GdmElement]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Email
        {
            get { return _Email; }
            set { _Email = value; }
        }

        [GdmElement]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string MessageLocation
        {
            get { return _MessageLocation; }
            set { _MessageLocation = value; }
        }

        [GdmElement]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Message
        {
            get { return _Message; }
            set { _Message = value; }
        }

        [GdmElement]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string ActionGroup
        {
            get { return _ActionGroup; }
            set { _ActionGroup = value; }
        }

        [GdmElement]
        [DataMember]
        public int Notification
        {
            get { return _Notification; }
            set { _Notification = value; }
        }

        [GdmElement]
        [DataMember]
        public int OutputFileId
        {
            get { return _OutputFileId; }
            set { _OutputFileId = value; }
        }

        [GdmElement]
        [DataMember]
        public bool SendNotification
        {
            get { return _SendNotification; }
            set { _SendNotification = value; }
        }

        [GdmElement]
        [DataMember]
        public bool IsActive
        {
            get { return _IsActive; }
            set { _IsActive = value; }
        }

        [GdmElement]
        [XmlIgnore]
        [DataMember]
        public bool IsSystem
        {
            get { return _IsSystem; }
            set { _IsSystem = value; }
        }

        [GdmElement(GdmElementFlags.Copy)]
        [XmlElement(IsNullable = true)]
        [DataMember]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        /// <summary>
        /// False when Properties is null, since the null-conditional yields null and null &gt; 0 is
        /// false.
        /// </summary>
        [XmlIgnore]
        public bool HasProperties
            => _Properties?.Count > 0;

        /// <summary>
        /// The interface setter reaches the protected internal setter, so any caller holding an
        /// IPermission reference can change the permission.
        /// </summary>
        Permission IPermission.Permission
        {
            get { return Permission; }
            set { Permission = value; }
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

        /// <summary>
        /// True only when every requested bit is held: with bits A and B held, asking for A gives
        /// true, and asking for A plus an unheld C gives false. An empty request always gives true.
        /// </summary>
        public bool HasPermission(Permission permission)
            => (Permission & permission) == permission;

        public string DisplayName
        {
            get { return this.GetDisplayName("{0} ({1})"); }
        }

        /// <summary>
        /// The setter discards its value, so Uri always follows Code; a null Code gives just the
        /// scheme prefix.
        /// </summary>
        [GdmElement]
        [XmlIgnore]
        public string Uri
        {
            get { return "datasubscription://" + Code; }
            set { }
        }

        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        public DataSubscription() { }
    }
}

using System;
using System.Linq;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
    #region Deployment class

    /// <summary>Instance of deployment.</summary>
    [XmlType(Namespace = "java:com.lorvidex.workflow"), DataContract]
    [Serializable, ClassInterface(ClassInterfaceType.None), Guid("85EAA467-F1CF-4EE7-978B-24F29E835108")]
    [ComDefaultInterface(typeof(_Deployment))]
    public class Deployment : IEntity<Deployment>, IReadOnlyEntity<Deployment>, ICopyable<Deployment>, ICloneable<Deployment>, IReplicable, IId, IReadOnlyId, IPermission, IReadOnlyPermission, IUri, IReadOnlyUri, _Deployment
    {
        /// <summary>
        /// DataContractSerializer carries only members marked DataMember. Permission, Uri, Tag,
        /// HasActions and HasActivations are not among them.
        /// </summary>
        private int _Id;
        private string _Name;
        private string _Description;

        private DateTime _ModifiedDate;
        private string _Filename;
        private string _Content;
        private string _ClassPath;

        /// <summary>
        /// Both lists start empty rather than null. The setters accept null, which is why
        /// HasActions and HasActivations test for it.
        /// </summary>
        private Actions _Actions = new Actions();
        private Activations _Activations = new Activations();
        private bool _IsDeployed;

        /// <summary>
        /// Tag is neither serialized nor copied by CopyFrom, so it stays with the original instance
        /// only.
        /// </summary>
        private object _Tag;

        #region Properties

        /// <summary>Gets/sets the unique deployment ID.</summary>
        [DataMember, GdmElement]
        public int Id
        {
            get => _Id;
            set => _Id = value;
        }

        /// <summary>Gets/sets the deployment name.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        /// <summary>Gets/sets the deployment description.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement]
        public string Description
        {
            get => _Description;
            set => _Description = value;
        }

        /// <summary>Gets/sets the deployment content is deployed.</summary>
        [DataMember, GdmElement]
        public bool IsDeployed
        {
            get => _IsDeployed;
            set => _IsDeployed = value;
        }

        /// <summary>Gets/sets the deployment modified date.</summary>
        [DataMember, XmlElement(IsNullable = false), GdmElement]
        public DateTime ModifiedDate
        {
            // Assignments are stored through GetLocalDateTime and reads go through
            // GetSerializableDateTime, so a value read back may differ in form from the one
            // assigned.
            get => _ModifiedDate.GetSerializableDateTime();
            set => _ModifiedDate = value.GetLocalDateTime();
        }

        /// <summary>Gets/sets the deployment filename.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement]
        public string Filename
        {
            get => _Filename;
            set => _Filename = value;
        }

        /// <summary>Gets/sets the deployment script content in XML format.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement]
        public string Content
        {
            get => _Content;
            set => _Content = value;
        }

        /// <summary>Gets/sets the deployment classpath in XML format.</summary>
        [DataMember(Name = "Classpath"), XmlElement("Classpath", IsNullable = true), GdmElement]
        public string ClassPath
        {
            // This property is serialized as "Classpath" in both XML and data contracts, so
            // renaming the property leaves the serialized name unchanged.
            get => _ClassPath;
            set => _ClassPath = value;
        }

        /// <summary>Gets/sets the deployment action (GDM archive) list.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.IgnoreUpdate)]
        public Actions Actions
        {
            get => _Actions;
            set => _Actions = value;
        }

        /// <summary>Gets/sets the deployment activation (File list) list.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.IgnoreUpdate)]
        public Activations Activations
        {
            get => _Activations;
            set => _Activations = value;
        }

        #endregion

        #region [public] Permission

        /// <summary>
        /// Defaults to Permission.FullControl. The property is XmlIgnore and has no DataMember, so
        /// neither XmlSerializer nor DataContractSerializer writes it.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        /// <summary>Gets/sets the permission of this deployment.</summary>
        [XmlIgnore, GdmElement(GdmElementFlags.IgnoreNone)]
        public Permission Permission
        {
            get => _Permission;
            set => _Permission = value;
        }

        /// <summary>Gets the permission text of this deployment.</summary>
        [XmlIgnore, GdmElement]
        public string PermissionText => Permission.GetPermissionText();

        /// <summary>Determine if the program has all of the specified permission.</summary>
        /// <param name="permission">The permission to check.</param>
        /// <returns>True if specified permission granted.</returns>
        public bool HasPermission(Permission permission) => (Permission & permission) == (permission);

        #endregion

        /// <summary>Gets the deployment URI.</summary>
        [XmlIgnore, GdmElement]
        public string Uri
        {
            // The URI is rebuilt from Name on every read, and the empty setter discards any
            // assigned value.
            get => UriBase.GetUri("deployment", Name);
            set { }
        }

        /// <summary>Gets this deployment has actions.</summary>
        [XmlIgnore]
        public bool HasActions => _Actions != null && _Actions.Count > 0;

        /// <summary>Gets this deployment has activations.</summary>
        [XmlIgnore]
        public bool HasActivations => _Activations != null && _Activations.Count > 0;

        /// <summary>Gets/sets the deployment tag object.</summary>
        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        #region ICopy/ICloneable Members

        /// <summary>Creates an identical copy of this deployment instance.</summary>
        /// <returns>The identical copy of this deployment instance.</returns>
        public Deployment Clone()
        {
            // The copy is always a plain Deployment. Its fields are filled by its own CopyFrom,
            // reached through CopyTo.
            var deployment = new Deployment();
            CopyTo(deployment);
            return deployment;
        }

        /// <summary>Copies all the members from another deployment instance into this instance.</summary>
        /// <param name="deployment">The deployment instance to copy from.</param>
        public virtual void CopyFrom(Deployment deployment)
        {
            // A null deployment throws here, before any field of this instance changes.
            _Id = deployment.Id;
            _Name = deployment.Name;
            _Description = deployment.Description;

            // The getter's converted value goes straight into the field and skips the setter's
            // GetLocalDateTime conversion.
            _ModifiedDate = deployment.ModifiedDate;
            _Filename = deployment.Filename;
            _Content = deployment.Content;
            _ClassPath = deployment.ClassPath;

            // The lists are cloned rather than shared. A null source list becomes an empty one, so
            // a copy never holds null lists.
            _Actions = deployment.Actions?.Clone() ?? new Actions();
            _Activations = deployment.Activations?.Clone() ?? new Activations();
            // Tag is left out, so a copy keeps its own Tag.
            _IsDeployed = deployment.IsDeployed;
            _Permission = deployment.Permission;
        }

        /// <summary>Copies all the members of this deployment instance into another deployment instance.</summary>
        /// <param name="deployment">The deployment instance to copy to.</param>
        public virtual void CopyTo(Deployment deployment)
        {
            // The target's CopyFrom decides what is copied, so an override on the target applies.
            deployment.CopyFrom(this);
        }

        #endregion

        #region IReplicable Members

        /// <summary>Convert this deployment instance to a property-value pair XML text.</summary>
        /// <returns>The XML string.</returns>
        public virtual string ToXml() => this.ConvertToXml();

        /// <summary>Restore this deployment instance from the property-value pair XML text.</summary>
        public virtual void FromXml(string xml)
        {
            var permission = Permission;
            CopyFrom(xml.ConvertFromXml<Deployment>());
            Permission = permission;
        }

        /// <summary>Convert this deployment instance to the JSON text.</summary>
        /// <returns>The JSON string.</returns>
        public virtual string ToJson() => this.ConvertToJson();

        /// <summary>Restore this deployment instance from the JSON text.</summary>
        public virtual void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(json.ConvertFromJson<Deployment>());
            Permission = permission;
        }

        #endregion
    }

    #endregion
}

using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Workflow.API
{
    #region Workflow class

    /// <summary>Contains information about a workflow program instance.</summary>
    [XmlType(Namespace = "java:com.lorvidex.workflow"), DataContract]
    [Serializable, ClassInterface(ClassInterfaceType.None), Guid("2C7F87A2-953C-4E8A-89A2-946C08E5F3E0")]
    [ComDefaultInterface(typeof(_WorkflowInfo))]
    public class WorkflowInfo : Activity, IEntity<WorkflowInfo>, IReadOnlyEntity<WorkflowInfo>, ICopyable<WorkflowInfo>, ICloneable<WorkflowInfo>, IReplicable
                                , IPermission, IReadOnlyPermission, IUri, IReadOnlyUri, IVersioningInfo, IId, IReadOnlyId, IModifierInfo, _WorkflowInfo
    {
        private int _Version = 0;
        private string _State = null;
        private bool _Deployed = false;

        private DateTime _ModifiedDate;
        private string _ModifiedBy = null;
        private string _ModifiedReason = null;

        private int _VersionState;

        #region IReplicable Members

        /// <summary>Convert the workflow instance to a property-value pair XML text.</summary>
        /// <returns>The XML string.</returns>
        public override string ToXml() => this.ConvertToXml();

        /// <summary>Restore the workflow instance from the property-value pair XML text.</summary>
        public override void FromXml(string xml)
        {
            var permission = Permission;
            CopyFrom(xml.ConvertFromXml<WorkflowInfo>());
            Permission = permission;
        }

        /// <summary>Convert the workflow instance to a JSON string.</summary>
        /// <returns>The JSON text.</returns>
        public override string ToJson() => this.ConvertToJson();

        /// <summary>Restore the workflow instance from the JSON text.</summary>
        public override void FromJson(string json)
        {
            var permission = Permission;
            CopyFrom(json.ConvertFromJson<WorkflowInfo>());
            Permission = permission;
        }

        #endregion

        #region ICloneable/ICopyable Members

        /// <summary>Create a copy of this workflow instance.</summary>
        /// <returns>The identical copy of this workflow instance.</returns>
        public WorkflowInfo Clone()
        {
            // The copy is always a plain WorkflowInfo, even when Clone is called on a derived
            // type. Its members are filled by the new instance's CopyFrom, reached through CopyTo.
            var workflow = new WorkflowInfo();
            CopyTo(workflow);
            return workflow;
        }

        /// <summary>Copy all members from another workflow instance.</summary>
        /// <param name="workflow">A workflow instance to copy from.</param>
        public virtual void CopyFrom(WorkflowInfo workflow)
        {
            // Activity members are copied first. A null workflow throws here, before any field of
            // this instance changes.
            base.CopyFrom(workflow);

            _Version = workflow.Version;
            _State = workflow.State;
            _Deployed = workflow.Deployed;

            // The field takes the getter's converted value directly and skips the setter's
            // GetLocalDateTime conversion.
            _ModifiedDate = workflow.ModifiedDate;
            _ModifiedReason = workflow.ModifiedReason;
            _ModifiedBy = workflow.ModifiedBy;

            // The raw integer is copied, so a value with no DeployState name still survives the
            // copy.
            _VersionState = workflow.VersionStateAsInt;

            // Permission is copied even though XmlSerializer and DataContractSerializer skip it.
            // FromXml and FromJson therefore put this instance's permission back after the copy.
            _Permission = workflow.Permission;
        }

        /// <summary>Copy all members to another workflow instance.</summary>
        /// <param name="workflow">A workflow instance to copy to.</param>
        public virtual void CopyTo(WorkflowInfo workflow)
        {
            // The target's CopyFrom decides what is copied, so an override on the target applies.
            workflow.CopyFrom(this);
        }

        #endregion

        /// <summary>Gets/sets the workflow modified time.</summary>
        [DataMember, XmlElement(IsNullable = false)]
        public DateTime ModifiedDate
        {
            // Assignments are stored through GetLocalDateTime and reads go through
            // GetSerializableDateTime, so a value read back may differ in form from the one
            // assigned.
            get { return _ModifiedDate.GetSerializableDateTime(); }
            set { _ModifiedDate = value.GetLocalDateTime(); }
        }

        /// <summary>Gets/sets the workflow modified by.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement]
        public string ModifiedBy
        {
            get { return _ModifiedBy; }
            set { _ModifiedBy = value; }
        }

        /// <summary>Gets/sets the workflow modified reason.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement]
        public string ModifiedReason
        {
            get { return _ModifiedReason; }
            set { _ModifiedReason = value; }
        }

        /// <summary>Gets/sets the workflow version.</summary>
        [DataMember, XmlElement, GdmElement]
        public int Version
        {
            get { return _Version; }
            set { _Version = value; }
        }

        /// <summary>Gets/sets the workflow version state as an integer.</summary>
        [DataMember(Name = "VersionState"), XmlElement("VersionState"), GdmElement]
        public int VersionStateAsInt
        {
            // This integer is serialized under the name VersionState. The enum property with that
            // name is XmlIgnore, so only this integer is written.
            get { return _VersionState; }
            set { _VersionState = value; }
        }

        /// <summary>Gets/sets the workflow state.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement]
        public string State
        {
            get { return _State; }
            set { _State = value; }
        }

        /// <summary>Gets/sets the workflow deployed flag.</summary>
        [DataMember, GdmElement]
        public bool Deployed
        {
            get { return _Deployed; }
            set { _Deployed = value; }
        }

        /// <summary>Gets the workflow display name.</summary>
        [XmlIgnore, GdmElement]
        public string DisplayName
        {
            // Falls back to Name when Description is null or empty.
            get => string.IsNullOrEmpty(Description) ? Name : Description;
        }

        #region [public] Permission

        /// <summary>
        /// New instances start with Permission.FullControl.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        /// <summary>Gets/sets the permission of this workflow instance.</summary>
        [XmlIgnore, GdmElement(GdmElementFlags.IgnoreNone)]
        public Permission Permission
        {
            get => _Permission;
            set => _Permission = value;
        }

        /// <summary>Gets the permission text of this workflow instance.</summary>
        [XmlIgnore, GdmElement]
        public string PermissionText => ObteTo.Gdm.Base.BaseExtensions.GetPermissionText(Permission);

        /// <summary>Determine if the program has all of the specified permission.</summary>
        /// <param name="permission">The permission to check.</param>
        /// <returns>True if specified permission granted.</returns>
        public bool HasPermission(Permission permission) => (Permission & permission) == (permission);

        #endregion

        /// <summary>Gets the workflow URI.</summary>
        [XmlIgnore, GdmElement]
        public string Uri
        {
            // The URI is rebuilt from Name on every read, so renaming changes it. The empty setter
            // discards any assigned or deserialized value.
            get => UriBase.GetUri("workflow", Name);
            set { }
        }

        /// <summary>Convert the workflow instance to a string representation.</summary>
        /// <returns>A string that represents the workflow instance.</returns>
        public override string ToString() => this.Description;

        /// <summary>
        /// This is a typed view over the same integer as VersionStateAsInt. The cast does not check
        /// that the value is a defined DeployState.
        /// </summary>
        [XmlIgnore, GdmElement]
        public DeployState VersionState { get => (DeployState)_VersionState; set => _VersionState = (int)value; }

        /// <summary>
        /// IVersioningInfo.State maps to VersionState, not to the string State property above.
        /// </summary>
        [XmlIgnore]
        DeployState IVersioningInfo.State { get => VersionState; set => VersionState = value; }
    }

    #endregion
}

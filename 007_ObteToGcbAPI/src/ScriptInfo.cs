using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    #region class ScriptInfo

    /// <summary>
    /// Class ScriptInfo, describes a script without its content
    /// </summary>
    [Serializable()]
    [System.Runtime.Serialization.DataContract()]
    [GuidAttribute("57127D8D-F812-4501-A3C3-51C93C9FB46B")]
    [ClassInterfaceAttribute(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ScriptInfo))]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.define")]
    public class ScriptInfo : IEntity<ScriptInfo>, IReadOnlyEntity<ScriptInfo>, ICloneable<ScriptInfo>, ICopyable<ScriptInfo>, IReplicable, IPermission, IReadOnlyPermission, IReadOnlyUri, IUri, IVersioningInfo, IId, IReadOnlyId, IModifierInfo, _ScriptInfo
    {
        #region ICloneable & ICopyable methods

        public virtual string ToXml()
        {
            // Uri, Id and Permission are XML-ignored, so the output carries Name and Version. Id
            // and Uri are recomputed from Name after reading.
            return BaseGlobals.ConvertToXml(this);
        }

        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary and copies it in through CopyFrom. Tag is kept.
            // Permission, being excluded from XML, keeps this instance's value.
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<ScriptInfo>(xml));
            _Permission = permission;
        }

        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<ScriptInfo>(json));
            _Permission = permission;
        }

        public ScriptInfo Clone()
        {
            // The clone carries no Tag. Through a ScriptInfo-typed reference this method also runs
            // for a Script, so Content is not cloned.
            var clone = new ScriptInfo();
            CopyTo(clone);
            return clone;
        }

        public virtual void CopyFrom(ScriptInfo script)
        {
            _Category = script.Category;
            _Name = script.Name;
            _Description = script.Description;
            _Type = script.Type;
            _Language = script.Language;
            // Reads the field rather than the property, so a source without version info is not
            // given one. The version is cloned so the two copies never share a VersionInformation.
            _Version = script._Version?.Clone() as VersionInformation;
            _Permission = script.Permission;
        }

        public virtual void CopyTo(ScriptInfo script)
        {
            script.CopyFrom(this);
        }

        #endregion

        #region ICopyable and IVersioningInfo interface members

        int IId.Id
        {
            // IId.Id is the stored version id, which differs from the public Id computed from Uri.
            // Using any of these members creates an empty VersionInformation, so HasVersion turns
            // true even after a read.
            get { return Version.Id; }
            set { Version.Id = value; }
        }

        int IVersioningInfo.Version
        {
            get { return Version.Version; }
            set { Version.Version = value; }
        }

        string IModifierInfo.ModifiedBy
        {
            get { return Version.ModifiedBy; }
            set { Version.ModifiedBy = value; }
        }

        DateTime IModifierInfo.ModifiedDate
        {
            get { return Version.ModifiedDate; }
            set { Version.ModifiedDate = value; }
        }

        string IModifierInfo.ModifiedReason
        {
            get { return Version.ModifiedReason; }
            set { Version.ModifiedReason = value; }
        }

        DeployState IVersioningInfo.State
        {
            get { return Version.VersionState; }
            set { Version.VersionState = value; }
        }

        #endregion

        #region IReadOnlyIdMembers

        /// <summary>
        /// Unique identifier. The Id is unique for each entity type within a given environment.
        /// Entities in different environments can have the same Id.
        /// The Id is read-only , do not set it
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [XmlIgnore()]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public int Id
        {
            // Derived from Uri and therefore from Name, so renaming a script changes its Id.
            // Assignments are discarded.
            get { return CoreGlobals.ComputeId(Uri, true); }
            set { }
        }

        #endregion

        #region Name

        private string _Name;
        /// <summary>
        /// Gets or sets the script name.
        /// </summary>
        /// <value>The script user-friendly name.</value>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        [System.Runtime.Serialization.DataMember()]
        public string Name
        {
            get { return _Name; }
            set
            {
                _Name = value;
            }
        }
        #endregion

        #region Category

        private string _Category;
        /// <summary>
        /// Gets or sets the script's category.
        /// </summary>
        /// <value>The category.</value>
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public string Category
        {
            get { return _Category; }
            set { _Category = value; }
        }
        #endregion

        #region Type

        private ScriptType _Type;
        /// <summary>
        /// Gets or sets the script type such as builtin or user
        /// </summary>
        /// <value>The type.</value>
        [XmlElement()]
        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public ScriptType Type
        {
            get { return _Type; }
            set { _Type = value; }
        }
        #endregion

        #region Language

        private ScriptLanguage _Language;
        /// <summary>
        /// Gets or sets the script language
        /// </summary>
        /// <value>
        /// The script language
        /// </value>
        [XmlElement("ScriptLanguage")]
        [System.Runtime.Serialization.DataMember(Name = "ScriptLanguage")]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public ScriptLanguage Language
        {
            get { return _Language; }
            set { _Language = value; }
        }
        #endregion

        #region Description

        private string _Description;
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>The description.</value>
        [XmlElement(IsNullable = true)]
        [System.Runtime.Serialization.DataMember()]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public string Description
        {
            get { return _Description; }
            set { _Description = value; }
        }
        #endregion

        #region Version

        private VersionInformation _Version;
        /// <summary>
        /// Gets the item's internal version information
        /// </summary>
        /// <value>The version information</value>
        [XmlElement("VersionInformation", IsNullable = true)]
        [System.Runtime.Serialization.DataMember(Name = "VersionInformation")]
        [GdmElement(GdmElementFlags.IsDbNullable)]
        public VersionInformation Version
        {
            // Creates an empty VersionInformation on first read. Use HasVersion to test for
            // version info without creating one.
            get { return _Version ?? (_Version = new VersionInformation()); }
            set
            {
                _Version = value;
            }
        }

        /// <summary>
        /// Returns true if the entity's version information has been set.
        /// </summary>
        public bool HasVersion
        {
            get { return _Version != null; }
        }

        #endregion

        #region Uri

        /// <summary>
        /// The URI of the item.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [XmlIgnore()]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public string Uri
        {
            // Built from the fixed prefix "script" and Name. Assignments are discarded, so only
            // Name changes the URI.
            get { return UriBase.GetUri("script", _Name); }
            set { }
        }

        #endregion

        #region Permission

        /// <summary>
        /// New instances start with full access.
        /// </summary>
        private Permission _Permission = Permission.FullControl;
        /// <summary>
        /// Gets or sets the script's permissions.
        /// Set to Permission.FullControl to indicate full access
        /// </summary>
        /// <value>The script's permissions.</value>
        [XmlIgnore()]
        [GdmElement(GdmElementFlags.IsReadOnly)]
        public Permission Permission
        {
            get { return _Permission; }
            set { _Permission = value; }
        }

        /// <summary>
        /// Returns a flags-based text version of the permissions
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [XmlIgnore()]
        [GdmElement(GdmElementFlags.IsReadOnly | GdmElementFlags.IsDbNullable)]
        public string PermissionText
        {
            get { return Permission.GetPermissionText(); }
        }

        /// <summary>
        /// Checks whether the permissions all include the specified permission(s)
        /// </summary>
        /// <param name="permission"></param>
        public bool HasPermission(Permission permission)
        {
            // Every requested bit must be set. With flags 0b011, asking for 0b001 gives true and
            // asking for 0b101 gives false. Asking for no bits always gives true.
            return (Permission & permission) == permission;
        }

        #endregion

        #region Tag

        private object _Tag;
        /// <summary>
        /// Gets or sets an optional tag user object that is not serialized.
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        [XmlIgnore()]
        public Object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion
    }
    #endregion
}

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Represent information about a static shape.
    /// </summary>
    [Serializable, DataContract, Guid("BF89D54A-537D-4218-B8CE-D978C3806D0F"), ComDefaultInterface(typeof(_ShapeDefinition)), ClassInterface(ClassInterfaceType.None), XmlType(Namespace = "java:com.lorvidex.curvebuilder.define")]
    public class ShapeDefinition : IEntity<ShapeDefinition>, IPermission, IUri, IReadOnlyUri, IReadOnlyId, _ShapeDefinition
    {
        /// <summary>
        /// Null means no explicit URI; the Uri getter then derives one from the name.
        /// </summary>
        private string _Uri;
        private string _Category;
        private string _Name;
        private string _Description;
        private ShapeBuildType _BuildType;
        private ShapeRunType _RunType;
        private string _ScriptName;
        private string _Schedule;
        private CurveProperties _Properties;
        /// <summary>
        /// Tag is excluded from XML and is not copied by CopyFrom, so it stays with this instance
        /// only.
        /// </summary>
        private object _Tag;

        /// <summary>
        /// Serialize this object into an xml string.
        /// </summary>
        /// <returns>
        /// A string that contains xml that represents the object.
        /// </returns>
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserialize an xml string into an object.
        /// </summary>
        /// <param name="xml">The xml string to deseralize.</param>
        /// <exception cref="Exception">
        /// A problem occurred while de-serializing or deserializing.
        /// </exception>
        public virtual void FromXml(string xml)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromXml<ShapeDefinition>(xml));
            _Permission = permission;
        }

        /// <summary>
        /// Serialize this object into a json string.
        /// </summary>
        /// <returns>
        /// A string that contains json that represents the object.
        /// </returns>
        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Deserialize an json string into an object.
        /// </summary>
        /// <param name="json">The json string to deseralize.</param>
        /// <exception cref="Exception">
        /// A problem occurred while de-serializing or deserializing.
        /// </exception>
        public virtual void FromJson(string json)
        {
            var permission = _Permission;
            CopyFrom(BaseGlobals.ConvertFromJson<ShapeDefinition>(json));
            _Permission = permission;
        }

        #region -- Clone --

        /// <summary>
        /// Creates a copy of this object.
        /// </summary>
        /// <returns>
        /// A copy of this object.
        /// </returns>
        public ShapeDefinition Clone()
        {
            ShapeDefinition definition = new ShapeDefinition();

            // Clone always builds a plain ShapeDefinition; a subclass's extra state is carried
            // only if it overrides CopyTo. Tag is not copied.
            CopyTo(definition);

            return definition;
        }

        /// <summary>
        /// Copy properties from the specified definition object into this instance.
        /// </summary>
        /// <param name="definition">
        /// The definition to copy from.
        /// </param>
        public virtual void CopyFrom(ShapeDefinition definition)
        {
            // Reads through the Uri getter, so a URI derived from the source's name is stored here
            // as an explicit URI; renaming this instance afterwards no longer changes its Uri or
            // Id.
            _Uri = definition.Uri;
            _Category = definition.Category;
            _Name = definition.Name;
            _Description = definition.Description;
            _ScriptName = definition.ScriptName;
            _Schedule = definition.Schedule;
            _BuildType = definition.BuildType;
            _RunType = definition.RunType;
            // Reads the field rather than the property so a source with no properties stays null
            // instead of allocating an empty set, and copies it through Clone rather than sharing
            // the source's object.
            _Properties = definition._Properties?.Clone();
            // Permission is XmlIgnore; FromXml and FromJson put this instance's value back after
            // the copy.
            _Permission = definition.Permission;
        }

        /// <summary>
        /// Copy properties from this instance into the specified definition object.
        /// </summary>
        /// <param name="definition">
        /// The definition to copy to.
        /// </param>
        public virtual void CopyTo(ShapeDefinition definition)
        {
            definition.CopyFrom(this);
        }

        #endregion

        #region -- Properties --

        /// <summary>
        /// Gets or sets the unique identifier.
        /// </summary>
        /// <value>
        /// The unique identifier.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlIgnore]
        public int Id
        {
            // Derived from Uri on every read, so it changes whenever Uri does, or whenever Name
            // does while no explicit URI is set.
            get => Uri.ComputeId(true);
            // Assignments, including those made by loading or copying, are discarded; Id always
            // follows Uri.
            set { }
        }

        /// <summary>
        /// Gets or sets the universal identifier.
        /// </summary>
        /// <value>
        /// The universal identifier.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string Uri
        {
            // Falls back only when _Uri is null; an empty string is kept and returned as is.
            get => _Uri ?? UriBase.GetUri("shapedefinition", _Name);
            set => _Uri = value;
        }

        /// <summary>
        /// Gets or sets the category.
        /// </summary>
        /// <value>
        /// The category.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string Category
        {
            get => _Category;
            set => _Category = value;
        }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>
        /// The name.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        /// <value>
        /// The description.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string Description
        {
            get => _Description;
            set => _Description = value;
        }

        /// <summary>
        /// Gets or sets the type of the build.
        /// </summary>
        /// <value>
        /// The type of the build.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement, DataMember]
        public ShapeBuildType BuildType
        {
            get => _BuildType;
            set => _BuildType = value;
        }

        /// <summary>
        /// Gets or sets the type of the running.
        /// </summary>
        /// <value>
        /// The type of the running.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement, DataMember]
        public ShapeRunType RunType
        {
            get => _RunType;
            set => _RunType = value;
        }

        /// <summary>
        /// Gets or sets the name of the script.
        /// </summary>
        /// <value>
        /// The name of the script.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string ScriptName
        {
            get => _ScriptName;
            set => _ScriptName = value;
        }

        /// <summary>
        /// Gets or sets the schedule.
        /// </summary>
        /// <value>
        /// The schedule.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlElement(IsNullable = true), DataMember]
        public string Schedule
        {
            get => _Schedule;
            set => _Schedule = value;
        }

        /// <summary>
        /// Gets or sets the properties.
        /// </summary>
        /// <value>
        /// The properties.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad), XmlElement(IsNullable = true), DataMember]
        public CurveProperties Properties
        {
            // Never returns null: reading this creates an empty set on demand. Use HasProperties
            // to test for values without allocating one.
            get => _Properties ??= new CurveProperties();
            set => _Properties = value;
        }

        /// <summary>
        /// Gets a value indicating whether this instance has properties.
        /// </summary>
        /// <value>
        /// <see langword="true"/> if this instance has properties; otherwise, <see langword="false"/>.
        /// </value>
        public bool HasProperties => !(_Properties is null) && _Properties.Count > 0;

        #region -- Permission --

        /// <summary>
        /// Gets or sets the permission.
        /// </summary>
        /// <value>
        /// The permission.
        /// </value>
        [GdmElement(GdmElementFlags.Copy), XmlIgnore]
        public Permission Permission
        {
            get => _Permission;
            set => _Permission = value;
        }
        /// <summary>
        /// New definitions start with every permission. HasPermission needs all requested bits set:
        /// with Permission holding 3 and a request of 5, 3 &amp; 5 is 1, which is not 5, so the
        /// result is false; a request of 0 is always granted.
        /// </summary>
        private Permission _Permission = Permission.FullControl;

        /// <summary>
        /// Gets the permission as a string value.
        /// </summary>
        /// <value>
        /// The permission as a string value.
        /// </value>
        [GdmElement(GdmElementFlags.SaveLoad | GdmElementFlags.Copy), XmlIgnore]
        public string PermissionText => BaseExtensions.GetPermissionText(Permission);

        /// <summary>
        /// Checks whether the specified permission is applied.
        /// </summary>
        /// <param name="permission">The permission to check.</param>
        /// <returns>
        /// <see langword="true" /> if the specified permission is applied; <see langword="false" /> if otherwise.
        /// </returns>
        public bool HasPermission(Permission permission) => (Permission & permission) == permission;

        #endregion

        /// <summary>
        /// Gets or sets the tag.
        /// </summary>
        /// <value>
        /// The tag.
        /// </value>
        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        #endregion
    }
}

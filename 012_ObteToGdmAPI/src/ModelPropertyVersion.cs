namespace ObteTo.Gdm.API
{
    #region Includes
    using System;
    using System.Runtime.InteropServices;
    using System.Runtime.Serialization;
    using System.Xml.Serialization;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;
    #endregion Includes

    #region ModelPropertyVersion public interfaces
    #endregion ModelPropertyVersion public interfaces

    #region ModelPropertyVersion class definition
    /// <summary>
    /// Represents a version of a model property.
    /// </summary>
    [ComDefaultInterface(typeof(_ModelPropertyVersion))]
    [ClassInterface(ClassInterfaceType.None)]
    [Guid("7AE1717A-83AE-4B63-8D91-7D1A466CFC28")]
    [DataContract]
    [Serializable]
    [XmlType(Namespace = "java:com.lorvidex.gdm.model")]
    public class ModelPropertyVersion : IEntity<ModelPropertyVersion>, IId, _ModelPropertyVersion
    {
        #region ModelPropertyVersion members

        /// <summary>
        /// Converts the model property to an XML string.
        /// </summary>
        /// <returns>
        /// A string containing the XML formatted model property.
        /// </returns>
        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Loads the specified XML string to the model property.
        /// </summary>
        /// <param name="xml">
        /// An XML formatted string.
        /// </param>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<ModelPropertyVersion>(xml));

        /// <summary>
        /// Converts the model property to a JSON string.
        /// </summary>
        /// <returns>
        /// A string containing the model property in JSON format.
        /// </returns>
        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        /// <summary>
        /// Loads the specified JSON string to the model property.
        /// </summary>
        /// <param name="json">
        /// A JSON formatted string.
        /// </param>
        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<ModelPropertyVersion>(json));


        /// <summary>
        /// Clones an in-memory duplicate of this <c>ModelPropertyVersion</c> entity.
        /// </summary>
        /// <returns>
        /// The cloned <c>ModelPropertyVersion</c> entity.
        /// </returns>
        public ModelPropertyVersion Clone()
        {
            // Clone builds a new instance and lets CopyTo fill it, so it copies the same members
            // CopyFrom does. The copy is shallow, but every copied member is a string, an int or a
            // DateTime.
            ModelPropertyVersion clone = new ModelPropertyVersion();
            // CopyTo calls clone.CopyFrom(this); a subclass that overrides CopyFrom changes what
            // Clone copies.
            CopyTo(clone);
            return clone;
        }

        /// <summary>
        /// Copies all property values of the specified model property version to this model property version.
        /// </summary>
        /// <param name="version">
        /// The model property version whose values are to be copied.
        /// </param>
        public virtual void CopyFrom(ModelPropertyVersion version)
        {
            // The backing fields are written directly, so the property setters, including the
            // local date conversion, are bypassed. The dates are read from the backing fields too,
            // so what is stored here is the same stored form.
            _Id = version.Id;
            _ModelId = version.ModelId;
            _PropertyId = version.PropertyId;
            _Value = version.Value;
            _Version = version.Version;
            _ModifiedBy = version.ModifiedBy;
            _ModifiedReason = version.ModifiedReason;
            _EffectiveDate = version._EffectiveDate;
            // Tag is not copied, so clones and objects loaded from XML or JSON keep their own Tag.
            // Passing a null version throws NullReferenceException.
            _ModifiedDate = version._ModifiedDate;
        }

        /// <summary>
        /// Copies all property values of this model property version to the specified model property version.
        /// </summary>
        /// <param name="version">
        /// The model property version to receive the copied values.
        /// </param>
        public virtual void CopyTo(ModelPropertyVersion version) => version.CopyFrom(this);

        #endregion ModelPropertyVersion members



        #region ModelPropertyVersion properties

        /// <summary>
        /// Gets or sets the unique ID of the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access)]
        [DataMember]
        public int Id { get { return _Id; } set { _Id = value; } }

        /// <summary>
        /// Gets or sets the model ID of the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access)]
        [DataMember]
        public int ModelId { get { return _ModelId; } set { _ModelId = value; } }

        /// <summary>
        /// Gets or sets the property ID of the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access)]
        [DataMember]
        public int PropertyId { get { return _PropertyId; } set { _PropertyId = value; } }

        /// <summary>
        /// Gets or sets the value of the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access),
         XmlElement(IsNullable = true)]
        [DataMember]
        public string Value { get { return _Value; } set { _Value = value; } }

        /// <summary>
        /// Gets or sets the version number of the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access)]
        [DataMember]
        public int Version { get { return _Version; } set { _Version = value; } }

        /// <summary>
        /// Gets the username of the user that last modified the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access),
         XmlElement(IsNullable = true)]
        [DataMember]
        public string ModifiedBy { get { return _ModifiedBy; } set { _ModifiedBy = value; } }

        /// <summary>
        /// Gets the reason for the last modification of the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access),
         XmlElement(IsNullable = true)]
        [DataMember]
        public string ModifiedReason { get { return _ModifiedReason; } set { _ModifiedReason = value; } }

        /// <summary>
        /// Gets the date the model property version was last modified.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access),
            XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime ModifiedDate
        {
            // The stored date goes through GetSerializableDateTime each time it is read, so XML
            // and JSON output and the sort by date see the converted value and not the raw field.
            get { return CoreGlobals.GetSerializableDateTime(_ModifiedDate); }
            // An incoming date is converted with GetLocalDateTime before it is stored, so values
            // read from XML or JSON are kept in the same form as values set in code.
            set { _ModifiedDate = CoreGlobals.GetLocalDateTime(value); }
        }

        /// <summary>
        /// Gets the effective date of the model property version.
        /// </summary>
        [GdmElement(GdmElementFlags.Find | GdmElementFlags.Access),
            XmlElement(IsNullable = false)]
        [DataMember]
        public DateTime EffectiveDate
        {
            // The effective date is read through the same conversion as ModifiedDate.
            get { return CoreGlobals.GetSerializableDateTime(_EffectiveDate); }
            // The effective date is stored through the same local conversion as ModifiedDate.
            set { _EffectiveDate = CoreGlobals.GetLocalDateTime(value); }
        }

        /// <summary>
        /// A user-defined tag that can be used for any purpose,
        /// but is commonly used to store application specific information.
        /// </summary>
        [XmlIgnore]
        public object Tag { get { return _Tag; } set { _Tag = value; } }

        #endregion ModelPropertyVersion properties



        #region ModelPropertyVersion field definition

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.Id">Id</LINK> property.
        /// </summary>
        private int _Id;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.ModelId">ModelId</LINK> property.
        /// </summary>
        private int _ModelId;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.PropertyId">PropertyId</LINK> property.
        /// </summary>
        private int _PropertyId;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.Value">Value</LINK> property.
        /// </summary>
        private string _Value = null;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.Version">Version</LINK> property.
        /// </summary>
        private int _Version;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.ModifiedBy">ModifiedBy</LINK> property.
        /// </summary>
        private string _ModifiedBy = null;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.ModifiedReason">ModifiedReason</LINK> property.
        /// </summary>
        private string _ModifiedReason = null;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.ModifiedDate">ModifiedDate</LINK> property.
        /// </summary>
        private DateTime _ModifiedDate = DateTime.MinValue;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.EffectiveDate">EffectiveDate</LINK> property.
        /// </summary>
        private DateTime _EffectiveDate = DateTime.MinValue;

        /// <summary>
        /// Backing field for the <LINK ModelPropertyVersion.Tag">Tag</LINK> property.
        /// </summary>
        private object _Tag = null;

        #endregion ModelPropertyVersion field definition



        #region ModelPropertyVersion constructors

        /// <summary>
        /// Initializes a new instance of the <c>ModelPropertyVersion</c> class.
        /// </summary>
        public ModelPropertyVersion() : base()
            { }

        /// <summary>
        /// Initializes a new instance of the <c>ModelPropertyVersion</c> class
        /// with the specified value.
        /// </summary>
        /// <param name="value">
        /// The model property value.
        /// </param>
        public ModelPropertyVersion(string value) : this()
            => _Value = value;

        /// <summary>
        /// Initializes a new instance of the <c>ModelPropertyVersion</c> class
        /// with the specified model property value.
        /// </summary>
        /// <param name="value">
        /// The model property value.
        /// </param>
        public ModelPropertyVersion(ModelPropertyValue value) : this()
        {
            // The value, effective date and reason are taken from the given ModelPropertyValue.
            // Id, ModelId, PropertyId, Version, ModifiedBy and ModifiedDate keep their defaults:
            // zero, null and DateTime.MinValue.
            _Value = value.Value;
            // The field is assigned directly, so the effective date skips the GetLocalDateTime
            // step that the EffectiveDate setter applies.
            _EffectiveDate = value.EffectiveDate;
            _ModifiedReason = value.ModifiedReason;
        }

        #endregion ModelPropertyVersion constructors
    }
    #endregion ModelPropertyVersion class definition
}

using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary {
    /// <summary>
    /// Represents a structure column definition instance in the <see cref="StructureBlock"/>.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StructureColumnDefinition))]
    [Guid("8379C209-6E78-4157-8BDE-F7DFDF2DD50D")]
    [XmlType(TypeName = "VeldeliaStructureColumnDefinition", Namespace = "java:com.lorvidex.data")]
    [Serializable(), DataContract]
    public class StructureColumnDefinition : IEntity<StructureColumnDefinition>, _StructureColumnDefinition {

        #region constructors

        /// <summary>
        /// Creates a definition with no column type; Id and Index stay at 0 until they are set.
        /// </summary>
        public StructureColumnDefinition(string name, BaseType baseType)
            : this(name, baseType, StructureColumnType.None) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StructureColumnDefinition"/>
        /// </summary>
        public StructureColumnDefinition() {
            _Id = 0;
            _Index = 0;
            _BaseType = 0;
            _Name = null;
            _Description = null;
            _DefaultValue = null;
            // The enum fields are stored as ints, so 0 stands for whatever member of BaseType or
            // StructureColumnType has that value.
            _ColumnType = 0;
            _Properties = new DataProperties();
        }

        public StructureColumnDefinition(string name, BaseType baseType, StructureColumnType columnType)
            : this() {
            _Name = name;
            _BaseType = (int)baseType;
            _ColumnType = (int)columnType;
        }
        #endregion

        #region object cloning and copying

        /// <inheritdoc/>
        public virtual string ToXml() {
            return this.ConvertToXml();
        }

        /// <inheritdoc/>
        public virtual void FromXml(string xml) {
            CopyFrom(BaseGlobals.ConvertFromXml<StructureColumnDefinition>(xml));
        }

        /// <inheritdoc/>
        public virtual string ToJson() {
            return this.ConvertToJson();
        }

        /// <inheritdoc/>
        public virtual void FromJson(string json) {
            CopyFrom(BaseGlobals.ConvertFromJson<StructureColumnDefinition>(json));
        }

        /// <inheritdoc/>
        public StructureColumnDefinition Clone() {
            var definition = new StructureColumnDefinition();
            CopyTo(definition);
            return definition;
        }

        /// <inheritdoc/>
        public virtual void CopyFrom(StructureColumnDefinition definition) {
            _Id = definition.Id;
            _Index = definition.Index;
            _Name = definition.Name;
            _Description = definition.Description;
            _DefaultValue = definition.DefaultValue;
            _BaseType = (int)definition.BaseType;
            _ColumnType = (int)definition.ColumnType;
            // Properties are cloned so the two definitions do not share one property set. Tag is
            // not copied.
            _Properties = definition._Properties != null ? definition._Properties.Clone() : new DataProperties();
        }

        /// <inheritdoc/>
        public virtual void CopyTo(StructureColumnDefinition definition) {
            definition.CopyFrom(this);
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the id for this <see cref="StructureColumnDefinition"/> instance.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultKey | GdmElementFlags.DefaultNotNull)]
        public int Id {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>
        /// Gets or sets the index of the column definition in the collection.  This is not always
        /// equal to the index as many entities support indexing using <see cref="StructureColumnDefinition.Id"/> too.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultKey | GdmElementFlags.DefaultNotNull)]
        [DataMember]
        public int Index {
            get { return _Index; }
            set { _Index = value; }
        }

        /// <summary>
        /// Gets or sets the name for this <see cref="StructureColumnDefinition"/> instance.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.DefaultKey | GdmElementFlags.DefaultNotNull)]
        [DataMember]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the description for this <see cref="StructureColumnDefinition"/> instance.  This simply
        /// serves as an information about the column in the <see cref="StructureBlock"/> structure.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.DefaultKey | GdmElementFlags.DefaultNotNull)]
        [DataMember]
        public string Description {
            get { return _Description; }
            set { _Description = value; }
        }

        /// <summary>
        /// Gets the <see cref="StructureColumnDefinition"/> name for display purpose.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultKey | GdmElementFlags.DefaultNotNull)]
        public virtual string DisplayName {
            get {
                // An empty Description falls back to Name, so the display name is null only when
                // both are unset.
                return !string.IsNullOrEmpty(_Description) ? _Description : _Name;
            }
        }

        /// <summary>
        /// Gets or sets the default value for this <see cref="StructureColumnDefinition"/> instance.  This simply
        /// serves as an information about the column in the <see cref="StructureBlock"/> structure.
        /// </summary>
        [XmlIgnore]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.DefaultKey | GdmElementFlags.DefaultNotNull)]
        [DataMember]
        public string DefaultValue {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="BaseType"/> of the column definition.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.DefaultKey | GdmElementFlags.DefaultNotNull)]
        public BaseType BaseType {
            get { return (BaseType)_BaseType; }
            set { _BaseType = (int)value; }
        }

        /// <summary>
        /// Used for serialization only.
        /// </summary>
        [XmlElement("BaseType")]
        [DataMember(Name = "BaseType")]
        public int BaseTypeAsInt {
            // BaseType and ColumnType are serialized as ints through these properties, so the XML
            // and JSON carry numbers, and a value not defined in the enum is kept as it is.
            get { return _BaseType; }
            set { _BaseType = value; }
        }

        /// <summary>
        /// Gets or sets the <see cref="StructureColumnType"/> of the column definition.
        /// </summary>
        [XmlIgnore]
        public StructureColumnType ColumnType {
            get { return (StructureColumnType)_ColumnType; }
            set { _ColumnType = (int)value; }
        }

        /// <summary>
        /// Used for serialization only.
        /// </summary>
        [XmlElement("ColumnType")]
        [DataMember(Name = "ColumnType")]
        public int ColumnTypeAsInt {
            get { return _ColumnType; }
            set { _ColumnType = value; }
        }

        /// <summary>
        /// Gets or sets custom properties for this <see cref="StructureColumnDefinition"/> instance.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public virtual DataProperties Properties {
            get { return _Properties ?? (_Properties = new DataProperties()); }
            set { _Properties = value; }
        }

        /// <summary>
        /// Gets a flag that indicates whether <see cref="StructureColumnDefinition"/> has any custom properties.
        /// </summary>
        [XmlIgnore]
        public virtual bool HasProperties => _Properties != null && _Properties.Count > 0;

        /// <summary>
        /// Gets or sets a custom user object for this <see cref="StructureColumnDefinition"/> instance.
        /// </summary>
        [XmlIgnore]
        public object Tag {
            get { return _Tag; }
            set { _Tag = value; }
        }
        #endregion

        #region identity

        /// <summary>
        /// Indicates that <paramref name="column"/> is identical to this <see cref="StructureColumnDefinition"/>.
        /// </summary>
        /// <param name="column">The definition column to compare with this <see cref="StructureColumnDefinition"/>.</param>
        /// <returns><c>True</c> if <paramref name="column"/> is identical otherwise <c>false</c>.</returns>
        public bool IsIdentical(StructureColumnDefinition column) {
            // Only the base type and column type are compared; Id, Name and Index play no part. A
            // null column argument throws.
            return _BaseType == (int)column.BaseType && _ColumnType == (int)column.ColumnType;
        }
        #endregion

        #region initialization

        /// <summary>
        /// Resets the structure fields.
        /// </summary>
        protected internal virtual void Reset() {
            _Id = 0;
            _Index = 0;
            _BaseType = 0;
            _Name = null;
            _Description = null;
            // Reset leaves DefaultValue and Tag as they are.
            _ColumnType = 0;
            _Properties = new DataProperties();
        }
        #endregion

        #region fields

        int _Id;
        int _Index;
        string _Name;
        string _Description;
        int _BaseType;
        int _ColumnType;
        string _DefaultValue;
        DataProperties _Properties;
        object _Tag;
        #endregion
    }
}

using System;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.DataLibrary {
    /// <summary>
    /// Represents the definition of a <see cref="StructuredSeries"/>: its name, partitioning,
    /// update strategy and column definitions.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StructureDefinition))]
    [XmlType(TypeName = "VeldeliaStructureDefinition", Namespace = "java:com.lorvidex.data")]
    [Serializable(), DataContract]
    public class StructureDefinition : IEntity<StructureDefinition>, _StructureDefinition {

        #region constructors

        /// <summary>
        /// Initializes a new <see cref="StructureDefinition"/> with no columns.
        /// </summary>
        public StructureDefinition() {
            _Columns = new StructureColumnDefinitions();
        }

        /// <summary>
        /// Initializes a new <see cref="StructureDefinition"/> with a name and no columns.
        /// </summary>
        public StructureDefinition(string name) : this() {
            _Name = name;
        }

        #endregion

        #region serialization and cloning

        /// <inheritdoc/>
        public virtual string ToXml() {
            return this.ConvertToXml();
        }

        /// <inheritdoc/>
        public virtual void FromXml(string xml) {
            CopyFrom(BaseGlobals.ConvertFromXml<StructureDefinition>(xml));
        }

        /// <inheritdoc/>
        public virtual string ToJson() {
            return this.ConvertToJson();
        }

        /// <inheritdoc/>
        public virtual void FromJson(string json) {
            CopyFrom(BaseGlobals.ConvertFromJson<StructureDefinition>(json));
        }

        /// <inheritdoc/>
        public StructureDefinition Clone() {
            var definition = new StructureDefinition();
            CopyTo(definition);
            return definition;
        }

        /// <summary>
        /// Copies name, partitioning, update strategy, cloned columns and cloned properties. Tag
        /// is not copied.
        /// </summary>
        public virtual void CopyFrom(StructureDefinition definition) {
            _Name = definition.Name;
            _PartitionType = definition._PartitionType;
            _UpdateStrategy = definition._UpdateStrategy;
            _PartitionMaxSize = definition._PartitionMaxSize;
            _Columns = new StructureColumnDefinitions();
            if (definition.HasColumns) {
                foreach (var column in definition.Columns)
                    _Columns.Add(column.Clone());
            }
            _Properties = definition._Properties?.Clone();
        }

        /// <inheritdoc/>
        public virtual void CopyTo(StructureDefinition definition) {
            definition.CopyFrom(this);
        }

        #endregion

        #region properties

        /// <summary>
        /// Gets or sets the name of the structure.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>
        /// Gets or sets the partition type of the structure.
        /// </summary>
        [XmlIgnore]
        public StructurePartitionType PartitionType {
            get { return (StructurePartitionType)_PartitionType; }
            set { _PartitionType = (int)value; }
        }

        /// <summary>
        /// Used for serialization and COM; shares its value with <see cref="PartitionType"/>.
        /// </summary>
        [XmlElement("PartitionType")]
        [DataMember(Name = "PartitionType")]
        public int PartitionTypeAsInt {
            get { return _PartitionType; }
            set { _PartitionType = value; }
        }

        /// <summary>
        /// Gets or sets the update strategy of the structure.
        /// </summary>
        [XmlIgnore]
        public StructureUpdateStrategy UpdateStrategy {
            get { return (StructureUpdateStrategy)_UpdateStrategy; }
            set { _UpdateStrategy = (int)value; }
        }

        /// <summary>
        /// Used for serialization and COM; shares its value with <see cref="UpdateStrategy"/>.
        /// </summary>
        [XmlElement("UpdateStrategyType")]
        [DataMember(Name = "UpdateStrategyType")]
        public int UpdateStrategyAsInt {
            get { return _UpdateStrategy; }
            set { _UpdateStrategy = value; }
        }

        /// <summary>
        /// Gets or sets the maximum size of a partition.
        /// </summary>
        [XmlElement]
        [DataMember]
        public int PartitionMaxSize {
            get { return _PartitionMaxSize; }
            set { _PartitionMaxSize = value; }
        }

        /// <summary>
        /// Gets or sets the column definitions; the getter never returns null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public StructureColumnDefinitions Columns {
            get { return _Columns ?? (_Columns = new StructureColumnDefinitions()); }
            set { _Columns = value; }
        }

        /// <summary>
        /// Gets a flag that indicates whether the definition has any columns.
        /// </summary>
        [XmlIgnore]
        public bool HasColumns => _Columns != null && _Columns.Count > 0;

        /// <summary>
        /// Gets or sets custom properties; the getter never returns null.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public DataProperties Properties {
            get { return _Properties ?? (_Properties = new DataProperties()); }
            set { _Properties = value; }
        }

        /// <summary>
        /// Gets a flag that indicates whether the definition has any custom properties.
        /// </summary>
        [XmlIgnore]
        public bool HasProperties => _Properties != null && _Properties.Count > 0;

        /// <summary>
        /// Gets or sets a custom user object.
        /// </summary>
        [XmlIgnore]
        public object Tag {
            get { return _Tag; }
            set { _Tag = value; }
        }

        #endregion

        #region identity

        /// <summary>
        /// Indicates that <paramref name="definition"/> has the same number of columns as this
        /// definition, each identical in base type and column type, position by position. Name,
        /// partitioning and properties play no part.
        /// </summary>
        public bool IsIdentical(StructureDefinition definition) {
            if (definition == null) return false;
            if (definition.Columns.Count != Columns.Count) return false;

            for (int i = 0; i < Columns.Count; i++) {
                if (!Columns[i].IsIdentical(definition.Columns[i]))
                    return false;
            }
            return true;
        }

        #endregion

        #region fields

        string _Name;
        int _PartitionType;
        int _UpdateStrategy;
        int _PartitionMaxSize;
        StructureColumnDefinitions _Columns;
        DataProperties _Properties;
        object _Tag;

        #endregion
    }
}

/*
 * Describes a server data type and converts it to and from XML and JSON. Deserializing builds a
 * temporary DataType with BaseGlobals and copies it into this instance through CopyFrom, which
 * Clone and CopyTo also use, so every copy path copies the four stored values and clones the
 * property list. The int ids are the stored, serialized state. The enum-typed properties are casts
 * over them, and the Is* flags test the attribute bits that BaseType.GetAttributes reports. Uri is
 * not stored but is built from Code.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A data type of the server: a code and name (TypeBase), the base type it stores, the access
    /// type that serves it, its unit dimension and default value. The Is* flags read the
    /// attributes of the base type.
    /// </summary>
    [Guid("4E0F6C1B-93A7-5B52-8C1D-2A64E7F0B3D9")]
    [DataContract]
    [Serializable]
    [XmlType(TypeName = "DataType", Namespace = "java:com.lorvidex.types.type")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_DataType))]
    public class DataType : TypeBase, IEntity<DataType>, IReadOnlyEntity<DataType>, ICloneable<DataType>, ICopyable<DataType>, IReplicable, IProperties, _DataType
    {
        private int _BaseTypeId;
        private int _AccessTypeId;
        private int _DimensionId;
        private string _DefaultValue;
        private PropertyItems _Properties = new PropertyItems();

        /// <summary>
        /// Serialization goes through BaseGlobals. FromXml and FromJson below read the text back
        /// into this same instance rather than returning a new one.
        /// </summary>
        public override string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>
        /// Replaces this instance's values with those parsed from the XML, so the object reference
        /// the caller holds stays the same.
        /// </summary>
        public override void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<DataType>(xml));
        }

        public override string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public override void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<DataType>(json));
        }

        /// <summary>
        /// Hides the inherited Clone so callers get a DataType. The copy is made by CopyFrom on a
        /// fresh instance, so its property list is a separate clone.
        /// </summary>
        public new DataType Clone()
        {
            var dup = new DataType();
            CopyTo(dup);
            return dup;
        }

        /// <summary>
        /// Copies the TypeBase part first, then the four stored values. A source with null or empty
        /// properties leaves this object with a new empty PropertyItems, so Properties is non-null
        /// after any copy.
        /// </summary>
        public virtual void CopyFrom(DataType type)
        {
            base.CopyFrom(type);
            _BaseTypeId = type.BaseTypeId;
            _AccessTypeId = type.AccessTypeId;
            _DimensionId = type.DimensionId;
            _DefaultValue = type.DefaultValue;
            _Properties = type.HasProperties ? type.Properties.Clone() : new PropertyItems();
        }

        /// <summary>
        /// Copies in the opposite direction by running the target's CopyFrom, so a subclass
        /// override of CopyFrom also governs CopyTo.
        /// </summary>
        public virtual void CopyTo(DataType type)
        {
            type.CopyFrom(this);
        }

        /// <summary>
        /// Clears the inherited ids and then those of each property item, so both the type and its
        /// properties lose their ids.
        /// </summary>
        public override void ResetIds()
        {
            base.ResetIds();

            if (_Properties != null)
                BaseExtensions.ResetIds(_Properties);
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public int BaseTypeId
        {
            get { return _BaseTypeId; }
            set { _BaseTypeId = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public int AccessTypeId
        {
            get { return _AccessTypeId; }
            set { _AccessTypeId = value; }
        }

        [DataMember]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public int DimensionId
        {
            get { return _DimensionId; }
            set { _DimensionId = value; }
        }

        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public string DefaultValue
        {
            get { return _DefaultValue; }
            set { _DefaultValue = value; }
        }

        [DataMember]
        [XmlElement(IsNullable = true)]
        [GdmElement(GdmElementFlags.Export | GdmElementFlags.ReadOnly)]
        public PropertyItems Properties
        {
            get { return _Properties; }
            set { _Properties = value; }
        }

        /// <summary>
        /// True only when the list exists and holds at least one item. CopyFrom uses it to choose
        /// between cloning the list and making a new empty one.
        /// </summary>
        [XmlIgnore]
        public bool HasProperties
        {
            get { return _Properties != null && _Properties.Count > 0; }
        }

        /// <summary>
        /// Dimension, AccessorType and BaseType are unchecked casts over the stored ints, so an id
        /// with no matching enum member round-trips unchanged. These views are excluded from XML;
        /// the int ids are what get serialized.
        /// </summary>
        [XmlIgnore]
        public UnitDimension Dimension
        {
            get { return (UnitDimension)_DimensionId; }
            set { _DimensionId = (int)value; }
        }

        /// <summary>
        /// Has no setter, so change it through AccessTypeId.
        /// </summary>
        [XmlIgnore]
        public AccessorType AccessorType
        {
            get { return (AccessorType)_AccessTypeId; }
        }

        [XmlIgnore]
        public BaseType BaseType
        {
            get { return (BaseType)_BaseTypeId; }
            set { _BaseTypeId = (int)value; }
        }

        /// <summary>
        /// Read from the base type on each call, so it follows any change to BaseTypeId.
        /// </summary>
        [XmlIgnore]
        public BaseTypeAttribute Attributes
        {
            get { return BaseType.GetAttributes(); }
        }

        [XmlIgnore]
        public bool IsScalar => BaseType.IsScalar();

        [XmlIgnore]
        public bool IsPrimitive => BaseType.IsPrimitive();

        [XmlIgnore]
        public bool IsSeries => HasAttribute(BaseTypeAttribute.Series);

        [XmlIgnore]
        public bool IsVector => HasAttribute(BaseTypeAttribute.Vector);

        [XmlIgnore]
        public bool IsCurve => HasAttribute(BaseTypeAttribute.Curve);

        [XmlIgnore]
        public bool IsMatrix => HasAttribute(BaseTypeAttribute.Matrix);

        [XmlIgnore]
        public bool IsStructure => HasAttribute(BaseTypeAttribute.Structure);

        [XmlIgnore]
        public bool IsSparse => HasAttribute(BaseTypeAttribute.Sparse);

        [XmlIgnore]
        public bool IsAggregatedCurve => HasAttribute(BaseTypeAttribute.AggregatedCurve);

        [XmlIgnore]
        public bool IsAccessor => HasAttribute(BaseTypeAttribute.Accessor);

        [XmlIgnore]
        public bool IsBrowsable => HasAttribute(BaseTypeAttribute.Browsable);

        [XmlIgnore]
        public bool IsCatalog => HasAttribute(BaseTypeAttribute.Catalog);

        [XmlIgnore]
        public bool IsCollection => HasAttribute(BaseTypeAttribute.Collection);

        [XmlIgnore]
        public bool IsExtension => HasAttribute(BaseTypeAttribute.Extension);

        [XmlIgnore]
        public bool IsFilterable => HasAttribute(BaseTypeAttribute.Filterable);

        [XmlIgnore]
        public bool IsMultiDimension => HasAttribute(BaseTypeAttribute.MultiDimension);

        [XmlIgnore]
        public bool IsProfile => HasAttribute(BaseTypeAttribute.Profile);

        [XmlIgnore]
        public bool IsReference => HasAttribute(BaseTypeAttribute.Reference);

        /// <summary>
        /// Requires every bit of the given attribute to be set. With Attributes holding Series and
        /// Vector, IsSeries and IsVector are true and IsMatrix is false.
        /// </summary>
        bool HasAttribute(BaseTypeAttribute attribute)
        {
            return (Attributes & attribute) == attribute;
        }

        [XmlIgnore]
        public override string Uri
        {
            get { return "datatype://" + Code; }
            set { }
        }

        /// <summary>
        /// Explicit implementation for COM clients of _DataType that forwards to the inherited
        /// IconId.
        /// </summary>
        int _DataType.IconId
        {
            get { return IconId; }
            set { IconId = value; }
        }

        public DataType() { }

        /// <summary>
        /// Sets only the code, name and base type. The other ids stay 0, DefaultValue stays null
        /// and Properties starts empty.
        /// </summary>
        public DataType(string code, string name, BaseType baseType)
            : base(code, name)
        {
            _BaseTypeId = (int)baseType;
        }
    }
}

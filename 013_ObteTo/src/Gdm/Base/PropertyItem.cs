using System;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using Newtonsoft.Json;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    ///   <para>Represents a property in a property vector of a data record.</para>
    /// </summary>
    [Guid("7064DDB3-0C35-4e1e-B39C-143626DC9735")]
    [Serializable()]
    [DataContract]
    [ComDefaultInterface(typeof(_PropertyItem))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.types.type")]
    public class PropertyItem
        : IReadOnlyPropertyItem, IPropertyItem, _PropertyItem
        , ICloneable<PropertyItem>, IEntity<PropertyItem>
    {

        #region Constructors (5)

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        public PropertyItem()
        {
            // Zero for both the id and the type code marks an item that has not been placed in a
            // vector yet; the name and value stay null until they are assigned.
            this._Id = 0;
            this._TypeId = 0;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        public PropertyItem(String name)
            : this()
        {
            this._Name = name;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        public PropertyItem(Int32 id, String name, BaseType type)
        {
            // This constructor does not chain to the parameterless one, so every field is set here
            // explicitly.
            this._Id = id;

            this._Name = name;
            // The enum is stored as its integer code, so TypeId and Type always describe the same
            // value.
            this._TypeId = (Int32)type;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="value">The value. Type of BaseType enumeration determined from value's type</param>
        public PropertyItem(Int32 id, String name, Object value)
            : this(id, name, GetBaseType(value))
        {
            // The type is taken from the runtime type of the value before the value is turned into
            // text. For example, 3.5 gives Numeric and the text "3.5" in the default culture.
            this._Value = ParseToString(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="value">The value.</param>
        public PropertyItem(Int32 id, Object value)
            : this(id, String.Empty, value)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="type">The BaseType enumeration type.</param>
        /// <param name="value">The value. Stored in string format into <see cref="Value"/></param>
        public PropertyItem(Int32 id, BaseType type, Object value)
            : this(id, String.Empty, type)
        {
            // When the type is given explicitly it is not checked against the value, so a string
            // value with a Numeric type is stored as given.
            this._Value = ParseToString(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem" /> class.
        /// </summary>
        /// <param name="id">The id.</param>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="value">The value. Stored in string format into <see cref="Value"/></param>
        public PropertyItem(Int32 id, String name, BaseType type, Object value)
            : this(id, name, type)
        {
            this._Value = ParseToString(value);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="value">The value. Type of the value is determined from the value</param>
        public PropertyItem(String name, Object value)
            : this(0, name, value)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        public PropertyItem(String name, BaseType type)
            : this(0, name, type, null)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem" /> class.
        /// </summary>
        /// <param name="name">The name.</param>
        /// <param name="type">The type.</param>
        /// <param name="value">The value.</param>
        public PropertyItem(String name, BaseType type, Object value)
            : this(0, name, type, value)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="PropertyItem"/> class.
        /// </summary>
        /// <param name="item">The item.</param>
        public PropertyItem(IReadOnlyPropertyItem item)
            : this(item.Id, item.Name, item.Type, item.Value)
        { }

        #endregion Constructors

        #region Fields (5)


        /// <summary>
        /// Only these four fields make up the state of the item; CopyFrom and Clone copy them and
        /// nothing else.
        /// </summary>
        private Int32 _Id;
        private String _Name;
        private Int32 _TypeId;
        private String _Value;

        /// <summary>
        /// Temporary object used to transfer temporary information (useful for initialization). 
        /// It is not connected to the state memory of the property item and does not affect it.
        /// </summary>
        private Object _Tag;

        #endregion Fields

        #region IXmlConvertible Members

        /// <summary>
        /// Converts current object to its XML representation.
        /// </summary>
        /// <returns>
        /// XML representation of current object.
        /// </returns>
        public virtual String ToXml()
        {
            // XML, JSON and copying work on the four state fields only; Tag is ignored by XML
            // serialization and is not copied.
            return BaseGlobals.ConvertToXml<PropertyItem>(this);
        }

        /// <summary>
        /// Converts XML representation to current object.
        /// </summary>
        /// <param name="xml">The XML representation of object.</param>
        public virtual void FromXml(String xml)
        {
            // The XML is parsed into a new item first and then copied into this one, so this
            // instance keeps its identity and any references to it stay valid.
            this.CopyFrom(BaseGlobals.ConvertFromXml<PropertyItem>(xml));
        }

        /// <summary>
        /// Converts current object to its JSON representation.
        /// </summary>
        /// <returns>
        /// JSON representation of current object.
        /// </returns>
        public virtual String ToJson()
        {
            return BaseGlobals.ConvertToJson<PropertyItem>(this);
        }

        /// <summary>
        /// Converts JSON representation to current state.
        /// </summary>
        /// <param name="json">JSON representation of current state.</param>
        public virtual void FromJson(String json)
        {
            // A field that is missing from the JSON arrives as its default in the parsed item and
            // overwrites the current value.
            this.CopyFrom(BaseGlobals.ConvertFromJson<PropertyItem>(json));
        }
        #endregion

        #region ICloneable<PropertyItem> Members

        /// <summary>
        /// Returns a new object that is a copy of current object.
        /// </summary>
        /// <returns>
        /// Clone of current object.
        /// </returns>
        public PropertyItem Clone()
        {
            // A clone copies only the state fields, so the new item never shares the Tag of this
            // one.
            var item = new PropertyItem();
            this.CopyTo(item);
            return item;
        }

        #endregion

        #region ICopyable<PropertyItem> Members

        /// <summary>
        /// Copies all relevant properties from <paramref name="item" /> to current object.
        /// </summary>
        /// <param name="item">The item to copy from.</param>
        public virtual void CopyFrom(PropertyItem item)
        {
            // Reads the source through its public properties, so a derived class that overrides
            // them controls what gets copied.
            this._Id = item.Id;

            this._Name = item.Name;
            this._TypeId = item.TypeId;
            this._Value = item.Value;
        }

        /// <summary>
        /// Copies all relevant properties from current object to <paramref name="item" />.
        /// </summary>
        /// <param name="item">The item to copy to.</param>
        public virtual void CopyTo(PropertyItem item)
        {
            // CopyTo goes through the target's CopyFrom, so an override of CopyFrom in a derived
            // target is honoured.
            item.CopyFrom(this);
        }

        /// <summary>
        /// Returns a read-only wrapper to current object.
        /// </summary>
        /// <returns>Read-only wrapper to current object.</returns>
        public ReadOnlyPropertyItem AsReadOnly()
        {
            return new ReadOnlyPropertyItem(this);
        }

        #endregion

        #region IReadOnlyPropertyItem Members

        /// <summary>
        /// The ID of the item in the vector
        /// </summary>
        /// <value>The id.</value>
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public Int32 Id
        {
            get
            {
                return _Id;
            }
            set
            {
                _Id = value;
            }
        }

        /// <summary>
        /// The name of the property item
        /// </summary>
        /// <value>The name.</value>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public String Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }

        /// <summary>
        /// The value type of the data item (data type code of the item).
        /// </summary>
        /// <value>The type id.</value>
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]

        public Int32 TypeId
        {
            get
            {
                return _TypeId;
            }
            set
            {
                _TypeId = value;
            }
        }

        /// <summary>
        /// The value as String in the property vector.
        /// </summary>
        /// <value>The value.</value>
        [XmlElement(IsNullable = true)]
        [DataMember]
        [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
        public String Value
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        /// <summary>
        /// The value type of the data item (data type code of the item).
        /// </summary>
        /// <value>The type.</value>
        [XmlIgnore()]
        public BaseType Type
        {
            get
            {
                return (BaseType)this.TypeId;
            }
            set
            {
                this.TypeId = (Int32)value;
            }
        }

        /// <summary>
        /// Temporary object used to transfer temporary information (useful for initialization). 
        /// It is not connected to the state memory of the property item and does not affect it.
        /// </summary>
        /// <value>The tag.</value>
        [XmlIgnore()]
        public Object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        #endregion

        #region Public Methods (13)

        /// <summary>
        /// Resets to defaults.
        /// </summary>
        public virtual void Reset()
        {
            // Only the value is cleared; the id, name and type are kept so the item stays in its
            // slot with the same meaning.
            this.Value = null;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Sets or retrieves the double floating point value as calculated from Value.
        /// </summary>
        /// <value>The double floating point value.</value>
        [XmlIgnore()]
        public virtual double ValueAsDouble
        {
            get { return this.ToDouble(); }
            set { this.Value = ParseToString(value); }
        }

        /// <summary>
        /// Sets or retrieves the integer value as calculated from Value.
        /// </summary>
        /// <value>The integer.</value>
        [XmlIgnore()]
        public virtual Int32 ValueAsInteger
        {
            get { return this.ToInteger(); }
            // Integers are written with the same culture that ToInteger parses with.
            set { this.Value = ParseToString(value); }
        }

        /// <summary>
        /// Sets or retrieves the Boolean value as calculated from Value.
        /// </summary>
        /// <value>The boolean.</value>
        [XmlIgnore()]
        public virtual Boolean ValueAsBoolean
        {
            get { return this.ToBoolean(); }
            // A flag is stored as "1" or "0", not as "True" or "False".
            set { this.Value = ParseToString(value); }
        }

        /// <summary>
        /// Sets or retrieves the date time value as calculated from Value.
        /// </summary>
        /// <value>The date time.</value>
        [XmlIgnore()]
        public virtual DateTime ValueAsDateTime
        { 
            get { return this.ToDateTime(); }
            // The date text depends on the formatting of the default culture, and ToDateTime has
            // to accept that format when reading it back.
            set { this.Value = ParseToString(value); }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Formats boolean value according to the given boolean format.
        /// </summary>
        /// <param name="style">Boolean format</param>
        /// <returns>Formatted boolean value</returns>
        public virtual String FormatBoolean(String style = "")
        {
            return CoreGlobals.FormatBoolean(this.ToBoolean(), style);
        }
        
        /// <summary>
        /// Formats integer value according to the given number format.
        /// </summary>
        /// <param name="style">Number format</param>
        /// <returns>Formatted integer value</returns>
        public virtual String FormatInteger(String style = "")
        {
            return CoreGlobals.FormatInteger(this.ToInteger(), style);
        }
        
        /// <summary>
        /// Formats double value according to the given number format.
        /// </summary>
        /// <param name="style">Number format</param>
        /// <returns>Formatted double value</returns>
        public virtual String FormatDouble(String style = "")
        {
            return CoreGlobals.FormatDouble(this.ToDouble(), style);
        }

        /// <summary>
        /// Formats date and time according to the given date-time format and culture.
        /// </summary>
        /// <param name="style">Date-time format and culture</param>
        /// <returns>Formatted date and time</returns>
        public virtual String FormatDateTime(String style = "")
        {
            return CoreGlobals.FormatDateTime(this.ToDateTime(), style);
        }

        /// <summary>
        /// Formats value using the supplied format.
        /// </summary>
        /// <param name="type">Value type (determines the type of format to use)</param>
        /// <param name="style">Formatting style</param>
        public virtual String FormatValue(BaseType type, String style = "")
        {
            // The raw text is formatted according to the type passed in, not the stored TypeId.
            return BaseGlobals.FormatValue(this._Value, type, style);
        }

        /// <summary>
        /// Determines whether the underlying value is <see langword="null" /> or an empty string.
        /// </summary>
        /// <returns><c>true</c> if this instance is empty; otherwise, <c>false</c>.</returns>
        public virtual Boolean IsEmpty()
        {
            // Text made only of white space also counts as empty, not just null or "".
            return String.IsNullOrWhiteSpace(this._Value);
        }
        
        /// <summary>
        /// Parses the value as integer and returns the result.
        /// </summary>
        /// <returns>System.Int32.</returns>
        public virtual Int32 ToInteger()
        {
            // The default culture is used so that the text parses the same way on every machine
            // setting, as long as it was written by ParseToString.
            return CoreGlobals.ParseInteger(this._Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Parses the value as double and returns the result.
        /// </summary>
        /// <returns>System.Double.</returns>
        public virtual Double ToDouble()
        {
            return CoreGlobals.ParseDouble(this._Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Parses the value as boolean and returns the result.
        /// </summary>
        /// <returns>System.Boolean.</returns>
        public virtual Boolean ToBoolean()
        {
            return CoreGlobals.ParseBoolean(this._Value);
        }

        /// <summary>
        /// Parses the value as date and time and returns the result.
        /// </summary>
        /// <returns>System.DateTime.</returns>
        public virtual DateTime ToDateTime()
        {
            return CoreGlobals.ParseDateTime(this._Value);
        }

        /// <summary>
        /// Parses the supplied value to string using the current data culture.
        /// </summary>
        /// <param name="value">Double floating point value to be parsed</param>
        /// <returns>Value in string format</returns>
        public static String ParseToString(double value)
        {
            return value.ToString(CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Parses the supplied value to string using the current data culture.
        /// </summary>
        /// <param name="value">Integer value to be parsed</param>
        /// <returns>Value in string format</returns>
        public static String ParseToString(Int32 value)
        {
            return value.ToString(CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Parses the supplied value to string using the current data culture.
        /// </summary>
        /// <param name="value">Date and time value to be parsed</param>
        /// <returns>Value in string format</returns>
        public static String ParseToString(DateTime value)
        {
            return value.ToString(CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Parses the supplied value to string using the current data culture.
        /// </summary>
        /// <param name="value">Boolean value to be parsed</param>
        /// <returns>Value in string format</returns>
        public static String ParseToString(Boolean value)
        {
            // Writes true as "1" and false as "0", whatever the culture.
            return Convert.ToString(Convert.ToInt32(value));
        }

        /// <summary>
        /// Parses the supplied value to string using the current data culture.
        /// </summary>
        /// <param name="value">Generic value to be parsed</param>
        /// <returns>Value in string format</returns>
        /// <remarks>Recognizes only string, double, integer, Boolean and date-time values.
        /// Other types will return <see cref="Object.ToString()"/> representation.</remarks>
        public static String ParseToString(Object value)
        {
            // A null value becomes an empty string, which IsEmpty then reports as empty.
            if (value == null) return String.Empty;
            if (value is String) return value.ToString();
            // Any reference type other than String is stored as its ToString() text.
            if(!value.GetType().IsValueType) return value.ToString();

            // Every numeric type goes through double, so integers and decimals share one text
            // form. This can lose precision: Int64 or Decimal values beyond 15 to 17 significant
            // digits do not round-trip.
            if (value is Double || value is Int64 || value is Int32 || value is Single || value is Int16
                || value is Byte || value is UInt32 || value is UInt16 || value is UInt64 || value is Decimal)
                return ParseToString(Convert.ToDouble(value));
            if (value is DateTime)
                return ParseToString(Convert.ToDateTime(value));
            if (value is Boolean)
                return ParseToString(Convert.ToBoolean(value));

            // Other value types, such as enums, structs or char, fall back to ToString().
            return value.ToString();
        }

        /// <summary>
        /// Gets value type identified from the supplied type of value.
        /// </summary>
        /// <param name="value">Value from which to get type</param>
        /// <returns><see cref="BaseType"/> which closest identifies supplied value.</returns>
        public static BaseType GetBaseType(Object value)
        {
            // A null value has type None, but its stored text is the empty string.
            if (value == null) return BaseType.None;
            if (value is String) return BaseType.String;
            // Reference types other than String are classed as String, to match ParseToString
            // storing their ToString() text.
            if (!value.GetType().IsValueType) return BaseType.String;

            // This list of types has to match the one in ParseToString, otherwise the type and the
            // stored text would disagree.
            if (value is Double || value is Int64 || value is Int32 || value is Single || value is Int16
                || value is Byte || value is UInt32 || value is UInt16 || value is UInt64 || value is Decimal)
                return BaseType.Numeric;
            if (value is DateTime)
                return BaseType.DateTime;
            if (value is Boolean)
                return BaseType.Boolean;

            return BaseType.String;
        }

        #endregion
    }
}

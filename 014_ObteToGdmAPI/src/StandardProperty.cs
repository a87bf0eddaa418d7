using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    #region IStandardProperty

    /// <summary>Interface name <b>_StandardProperty</b>. Extends <see cref="IEntity{StandardProperty}"/>, <see cref="IReadOnlyEntity{StandardProperty}"/>, <see cref="ICloneable{StandardProperty}"/>, <see cref="ICopyable{StandardProperty}"/>, and adds custom methods and properties of class <see cref="StandardProperty"/>.</summary>
    /// <remarks>You should view the documentation for the interfaces that this interface extends.</remarks>
    [Guid("7BF765D7-C60D-4247-96C0-3F3B761B17B1")]
    [CLSCompliant(false)]
    public interface _StandardProperty : IEntity<StandardProperty>
    {
        /// <summary>
        /// Type is a view over TypeId, which is the member actually serialized; ignoring it avoids
        /// writing the same data twice.
        /// </summary>
        [XmlIgnore]
        BaseType Type { get; set; }

        [XmlIgnore]
        object Tag { get; set; }
    }

    #endregion

    /// <summary>Class name <b>StandardProperty</b>. Used to implement <see cref="_StandardProperty"/>.</summary>
    [Guid("35E18063-C562-44A9-A175-C2329F5152DE")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StandardProperty))]
    [DataContract, Serializable]
    [XmlType(Namespace = "java:com.lorvidex.schedule")]
    public class StandardProperty : IEntity<StandardProperty>, IReadOnlyEntity<StandardProperty>, ICloneable<StandardProperty>, ICopyable<StandardProperty>, IReplicable, IPropertyItem, IId, IReadOnlyId, IReadOnlyPropertyItem, IReadOnlyBasePropertyItem, IBasePropertyItem, _StandardProperty
    {
        #region Fields

        private int _Id;

        private string _Name;

        private int _TypeId;

        private string _Value;

        private object _Tag;

        #endregion

        #region Methods

        /// <summary>Converts this instance to its XML representation.</summary>
        /// <remarks>This method returns an XML string contains the current objects information.</remarks>
        public virtual string ToXml()
        {
            // Only members marked for serialization reach the XML; Type and Tag are excluded.
            return BaseGlobals.ConvertToXml(this);
        }

        /// <summary>Converts the object that represented by XML string to its current object representation.</summary>
        public virtual void FromXml(string xml)
        {
            // Deserializes into a temporary object and copies its fields in, so this instance
            // keeps its identity and its Tag.
            this.CopyFrom(BaseGlobals.ConvertFromXml<StandardProperty>(xml));
        }

        /// <summary>Converts this instance to its JSON representation.</summary>
        /// <remarks>This method returns a JSON string contains the current objects information. This JSON string is used by <c>GenericServices</c>.</remarks>
        public virtual string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        /// <summary>Converts the object that represented by JSON string to its current object representation.</summary>
        public virtual void FromJson(string json)
        {
            this.CopyFrom(BaseGlobals.ConvertFromJson<StandardProperty>(json));
        }

        /// <summary>Creates a new object that is a copy of the current instance.</summary>
        public StandardProperty Clone()
        {
            // Clone goes through CopyTo, so the copy has Id, Name, TypeId and Value but no Tag.
            StandardProperty retObj = new StandardProperty();
            this.CopyTo(retObj);
            return retObj;
        }

        /// <summary>Copies all data members of specified object to the current object data members.</summary>
        /// <param name="item">The object to be copied.</param>
        public virtual void CopyFrom(StandardProperty item)
        {
            // Tag is intentionally not copied; only the four serialized members move between
            // instances.
            _Id = item.Id;
            _Name = item.Name;
            _TypeId = item.TypeId;
            _Value = item.Value;
        }

        /// <summary>Copies all data members of current object to the specified object.</summary>
        /// <param name="item">The destination object.</param>
        /// <remarks>For more information read about <b>CopyFrom</b> method.</remarks>
        public virtual void CopyTo(StandardProperty item)
        {
            item.CopyFrom(this);
        }

        #region Members

        /// <summary>Gets or sets the unique identifier for this property in the bag.</summary>
        [DataMember, GdmElement(GdmElementFlags.Public | GdmElementFlags.DefaultValue)]
        public int Id
        {
            get { return _Id; }
            set { _Id = value; }
        }

        /// <summary>Gets or sets the name of this property in the bag.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Public | GdmElementFlags.DefaultValue)]
        public string Name
        {
            get { return _Name; }
            set { _Name = value; }
        }

        /// <summary>Gets or sets the unique type identifier of this property.</summary>
        [DataMember, GdmElement(GdmElementFlags.Public | GdmElementFlags.DefaultValue)]
        public int TypeId
        {
            get { return _TypeId; }
            set { _TypeId = value; }
        }

        /// <summary>Gets or sets the value of this property.</summary>
        [DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Public | GdmElementFlags.DefaultValue)]
        public string Value
        {
            get { return _Value; }
            set { _Value = value; }
        }

        /// <summary>Gets or sets the type of this property.</summary>
        [XmlIgnore]
        public BaseType Type
        {
            // The cast does not check the value, so a TypeId outside the BaseType range gives an
            // enum value with no name.
            get { return (BaseType)_TypeId; }
            set { _TypeId = (int)value; }
        }

        /// <summary>Gets or sets the custom user object.</summary>
        [XmlIgnore]
        public object Tag
        {
            get { return _Tag; }
            set { _Tag = value; }
        }

        /// <summary>Sets the object value to <see langword="null"/> reference (<b>Nothing</b> in VisualBasic).</summary>
        public virtual void Reset()
        {
            _Value = null;
        }

        #endregion

        #region Overridables

        /// <summary>Gets or sets the object value as <c>double</c>.</summary>
        [XmlIgnore]
        public virtual double ValueAsDouble
        {
            get
            {
                return this.ToDouble();
            }
            set
            {
                // All typed setters store text through ParseToString; the typed getters parse that
                // text back, so a round trip depends on both using the same format.
                this.Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>Gets or sets the object value as <c>integer</c>.</summary>
        [XmlIgnore]
        public virtual int ValueAsInteger
        {
            get
            {
                return this.ToInteger();
            }
            set
            {
                this.Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>Gets or sets the object value as <c>boolean</c>.</summary>
        [XmlIgnore]
        public virtual bool ValueAsBoolean
        {
            get
            {
                return this.ToBoolean();
            }
            set
            {
                this.Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>Gets or sets the object value as <c>DateTime</c>.</summary>
        [XmlIgnore]
        public virtual DateTime ValueAsDateTime
        {
            get
            {
                return this.ToDateTime();
            }
            set
            {
                this.Value = PropertyItem.ParseToString(value);
            }
        }

        /// <summary>Returns a copy of the object value formatted as boolean.</summary>
        /// <param name="style">Not used.</param>
        public virtual string FormatBoolean(string style = "")
        {
            // Parses Value first, so it throws the same exceptions as ToBoolean when Value is not
            // a valid flag.
            return CoreGlobals.FormatBoolean(this.ToBoolean(), style);
        }

        /// <summary>Returns a copy of the object value formatted as integer.</summary>
        /// <param name="style">Not used.</param>
        public virtual string FormatInteger(string style = "")
        {
            return CoreGlobals.FormatInteger(this.ToInteger(), style);
        }

        /// <summary>Returns a copy of the object value formatted as floating point.</summary>
        /// <param name="style">Not used.</param>
        public virtual string FormatDouble(string style = "")
        {
            return CoreGlobals.FormatDouble(this.ToDouble(), style);
        }

        /// <summary>Returns a copy of the object value formatted as date/time.</summary>
        /// <param name="style">Uses the <c>F</c> or <c>f</c> specifier.</param>
        public virtual string FormatDateTime(string style = "")
        {
            return CoreGlobals.FormatDateTime(this.ToDateTime(), style);
        }

        /// <summary>Returns a copy of the object value formatted as string.</summary>
        /// <param name="type">The type of the specified value.</param>
        /// <param name="style">The format string. This string should be supported by the specified type.</param>
        public virtual string FormatValue(BaseType type, string style = "")
        {
            // Formats the raw text by the given type, which may differ from this property's own
            // Type.
            return BaseGlobals.FormatValue(this._Value, type, style);
        }

        /// <summary>
        /// Null, empty and whitespace-only values all count as empty.
        /// </summary>
        public virtual bool IsEmpty()
        {
            return string.IsNullOrWhiteSpace(_Value);
        }

        /// <summary>Returns a copy of the object value converted to its 32-bit signed integer equivalent.</summary>
        /// <exception cref="FormatException">The object value missed or does not contain a number.</exception>
        /// <exception cref="OverflowException">The object value represents a number less than <c>Int32.MinValue</c> or greater than <c>Int32.MaxValue</c>.</exception>
        public virtual int ToInteger()
        {
            // Parsed with the shared default culture rather than the thread culture, so the same
            // stored text reads the same on every machine.
            return CoreGlobals.ParseInteger(this._Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>Returns a copy of the object value converted to its double-precision floating-point equivalent.</summary>
        /// <exception cref="FormatException">The object value missed or does not contain a number.</exception>
        public virtual double ToDouble()
        {
            return CoreGlobals.ParseDouble(this._Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>Returns a copy of the object value converted to its Boolean equivalent.</summary>
        /// <exception cref="FormatException">The object value missed or does not contain a number.</exception>
        public virtual bool ToBoolean()
        {
            return CoreGlobals.ParseBoolean(this._Value);
        }

        /// <summary>Returns a copy of the object value converted to its <see cref="DateTime"/> equivalent.</summary>
        /// <exception cref="FormatException">The object value missed or does not contain a number.</exception>
        public virtual DateTime ToDateTime()
        {
            return CoreGlobals.ParseDateTime(this._Value);
        }

        #endregion

        #endregion

        #region Constructors and Destructor

        /// <overloads>Initializes a new instance of the <b>StandardProperty</b> class.</overloads>
        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it default values.</summary>
        public StandardProperty()
        {
            // Name and Value stay null; only the numeric fields are set here.
            _Id = 0;
            _TypeId = 0;
        }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified name value.</summary>
        /// <param name="name">The name of this bag item.</param>
        public StandardProperty(string name) : this()
        {
            _Name = name;
        }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified value and type values.</summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="name">The name of this bag item.</param>
        /// <param name="type">The type of the property value.</param>
        public StandardProperty(int id, string name, BaseType type)
        {
            // This overload does not chain to the parameterless constructor, so Value is left null
            // until a derived overload assigns it.
            _Id = id;
            _Name = name;
            _TypeId = (Int32)type;
        }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified value and type values.</summary>
        /// <param name="id">The unique identifier.</param>
        /// <param name="name">The name of this bag item.</param>
        /// <param name="value">The value of the property.</param>
        public StandardProperty(int id, string name, object value) : this(id, name, PropertyItem.GetBaseType(value))
        {
            _Value = PropertyItem.ParseToString(value);
        }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified value.</summary>
        public StandardProperty(int id, object value) : this(id, string.Empty, value) { }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified value and type values.</summary>
        public StandardProperty(int id, BaseType type, object value) : this(id, string.Empty, type)
        {
            _Value = PropertyItem.ParseToString(value);
        }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified value and type values.</summary>
        public StandardProperty(int id, string name, BaseType type, object value) : this(id, name, type)
        {
            _Value = PropertyItem.ParseToString(value);
        }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified name and value values.</summary>
        /// <param name="name">The name of this bag item.</param>
        /// <param name="value">The value of the property.</param>
        public StandardProperty(string name, object value) : this(0, name, value) { }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified value and type values.</summary>
        public StandardProperty(string name, BaseType type) : this(0, name, type, null) { }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified value and type values.</summary>
        public StandardProperty(string name, BaseType type, object value) : this(0, name, type, value) { }

        /// <summary>Initializes a new instance of the <see cref="StandardProperty"/> class and gives it the specified property.</summary>
        public StandardProperty(IReadOnlyPropertyItem item) : this(item.Id, item.Name, item.Type, item.Value) { }

        #endregion
    }
}

/*
 * Holds one name and a text value, and converts that text to and from double, integer, boolean and
 * date through shared parse and format helpers. The typed setters store text through
 * PropertyItem.ParseToString, and the getters parse the stored text again on each read, so apart
 * from the name and Tag the text is the only state. The Id is computed from the name on every
 * read. XML, JSON and cloning all go through CopyFrom, which moves only the name and the value.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// A name and a text value, read and written as double, integer, boolean or date the same way
    /// as a <see cref="PropertyItem"/>.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("A61E0B93-4D27-4F5C-8E3A-1B7C9D2F6E08")]
    [ComDefaultInterface(typeof(_SimpleProperty))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.obteto.bean")]
    public class SimpleProperty : IEntity<SimpleProperty>, IBasePropertyItem, IReadOnlyId, _SimpleProperty
    {
        public SimpleProperty() { }

        /// <summary>
        /// The name sets the Id, so it is what collection lookups by Id and by name match against.
        /// </summary>
        public SimpleProperty(string name, string value)
        {
            _Name = name;
            _Value = value;
        }

        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// Deserializes into a temporary instance and copies its name and value in, so this
        /// object's Tag is left unchanged.
        /// </summary>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<SimpleProperty>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<SimpleProperty>(json));

        public SimpleProperty Clone()
        {
            // The clone starts empty and CopyTo fills in only the name and value, so its Tag stays
            // null.
            var item = new SimpleProperty();
            CopyTo(item);
            return item;
        }

        /// <summary>
        /// Copies the name and value; Tag is not copied.
        /// </summary>
        public virtual void CopyFrom(SimpleProperty item)
        {
            _Name = item.Name;
            _Value = item.Value;
        }

        public virtual void CopyTo(SimpleProperty item) => item.CopyFrom(this);

        /// <summary>
        /// Clears the value; the name is kept.
        /// </summary>
        public virtual void Reset() => _Value = null;

        public virtual string FormatBoolean(string style = "") => CoreGlobals.FormatBoolean(ToBoolean(), style);

        public virtual string FormatInteger(string style = "") => CoreGlobals.FormatInteger(ToInteger(), style);

        public virtual string FormatDouble(string style = "") => CoreGlobals.FormatDouble(ToDouble(), style);

        public virtual string FormatDateTime(string style = "") => CoreGlobals.FormatDateTime(ToDateTime(), style);

        public virtual string FormatValue(BaseType type, string style = "") => BaseGlobals.FormatValue(_Value, type, style);

        /// <summary>
        /// Null, empty and whitespace-only values all count as empty, so a value of "  " is empty.
        /// </summary>
        public virtual bool IsEmpty() => string.IsNullOrWhiteSpace(_Value);

        /// <summary>
        /// Integers and doubles are parsed with the default culture; the boolean and date readers
        /// below take no culture argument.
        /// </summary>
        public virtual int ToInteger() => CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture);

        public virtual double ToDouble() => CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture);

        public virtual bool ToBoolean() => CoreGlobals.ParseBoolean(_Value);

        public virtual DateTime ToDateTime() => CoreGlobals.ParseDateTime(_Value);

        /// <summary>
        /// A null value interpolates as empty text, so a property named Rate with no value prints
        /// "Rate=".
        /// </summary>
        public override string ToString() => $"{_Name}={_Value}";

        /// <summary>
        /// Computed from the name, the key a property is found by.
        /// </summary>
        [XmlIgnore]
        public int Id => CoreGlobals.ComputeId(_Name, true);

        /// <summary>
        /// Name and Value are the only members marked for XML and data-contract serialization; Id,
        /// Tag and the typed views are marked XmlIgnore.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Value { get => _Value; set => _Value = value; }

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        /// <summary>
        /// Setting a typed value replaces the stored text, and each read parses that text again
        /// instead of caching the number.
        /// </summary>
        [XmlIgnore]
        public double ValueAsDouble { get => ToDouble(); set => _Value = PropertyItem.ParseToString(value); }

        [XmlIgnore]
        public int ValueAsInteger { get => ToInteger(); set => _Value = PropertyItem.ParseToString(value); }

        [XmlIgnore]
        public bool ValueAsBoolean { get => ToBoolean(); set => _Value = PropertyItem.ParseToString(value); }

        [XmlIgnore]
        public DateTime ValueAsDateTime { get => ToDateTime(); set => _Value = PropertyItem.ParseToString(value); }

        /// <summary>
        /// These backing fields are written directly by CopyFrom, Reset and the typed setters.
        /// </summary>
        string _Name;
        string _Value;
        object _Tag;
    }
}

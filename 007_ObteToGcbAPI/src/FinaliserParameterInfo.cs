/*
 * Holds one finaliser parameter as a name and a text value, together with the name and type of the
 * finaliser it belongs to. The string is the only stored value: the typed getters parse it on
 * every read, and the typed setters turn the input back into text through
 * PropertyItem.ParseToString. XML and JSON loading deserialize into a temporary instance and then
 * copy its fields over this one through CopyFrom, which Clone and the copy constructor also use.
 * Id is derived from finaliser type, finaliser name and parameter name, so changing any of the
 * three changes the Id.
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
    /// A parameter value of a finaliser: a name and a text value (read and written as double,
    /// integer, boolean or date the same way as a <see cref="PropertyItem"/>), with the name and
    /// type of the finaliser it belongs to.
    /// </summary>
    [Serializable]
    [DataContract]
    [Guid("C2D84F16-95B3-4A7E-8F01-6E3B2A9C7D54")]
    [ComDefaultInterface(typeof(_FinaliserParameterInfo))]
    [ClassInterface(ClassInterfaceType.None)]
    [XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
    public class FinaliserParameterInfo : IEntity<FinaliserParameterInfo>, IBasePropertyItem, IReadOnlyId, _FinaliserParameterInfo
    {
        public FinaliserParameterInfo() { }

        /// <summary>
        /// FinaliserName stays null and FinaliserType keeps its default value, so the Id of this
        /// parameter is built from those defaults until they are set.
        /// </summary>
        public FinaliserParameterInfo(string name, string value)
        {
            _Name = name;
            _Value = value;
        }

        /// <summary>
        /// Delegates to CopyFrom, so Tag stays null in the new instance; a null argument throws a
        /// NullReferenceException on the first read.
        /// </summary>
        public FinaliserParameterInfo(FinaliserParameterInfo parameter)
        {
            CopyFrom(parameter);
        }

        public virtual string ToXml() => BaseGlobals.ConvertToXml(this);

        /// <summary>
        /// The parsed result only supplies field values; this object keeps its identity and its
        /// Tag, so existing references to it stay valid.
        /// </summary>
        public virtual void FromXml(string xml) => CopyFrom(BaseGlobals.ConvertFromXml<FinaliserParameterInfo>(xml));

        public virtual string ToJson() => BaseGlobals.ConvertToJson(this);

        public virtual void FromJson(string json) => CopyFrom(BaseGlobals.ConvertFromJson<FinaliserParameterInfo>(json));

        /// <summary>
        /// Built through CopyTo, so the copy matches this one in every field except Tag.
        /// </summary>
        public FinaliserParameterInfo Clone()
        {
            var item = new FinaliserParameterInfo();
            CopyTo(item);
            return item;
        }

        /// <summary>
        /// Copies the name, value and finaliser; Tag is not copied.
        /// </summary>
        public virtual void CopyFrom(FinaliserParameterInfo item)
        {
            // A null item throws here, before any field of this instance has changed.
            _Name = item.Name;
            _Value = item.Value;
            _FinaliserName = item.FinaliserName;
            _FinaliserType = item.FinaliserType;
        }

        public virtual void CopyTo(FinaliserParameterInfo item) => item.CopyFrom(this);

        /// <summary>
        /// Clears the value; the name is kept.
        /// </summary>
        public virtual void Reset() => _Value = null;

        /// <summary>
        /// Each Format method parses the text first, so its output follows the parse rules of the
        /// matching To method; the style is passed on unchanged.
        /// </summary>
        public virtual string FormatBoolean(string style = "") => CoreGlobals.FormatBoolean(ToBoolean(), style);

        public virtual string FormatInteger(string style = "") => CoreGlobals.FormatInteger(ToInteger(), style);

        public virtual string FormatDouble(string style = "") => CoreGlobals.FormatDouble(ToDouble(), style);

        public virtual string FormatDateTime(string style = "") => CoreGlobals.FormatDateTime(ToDateTime(), style);

        /// <summary>
        /// Formats the raw text according to the given type, without going through the To methods.
        /// </summary>
        public virtual string FormatValue(BaseType type, string style = "") => BaseGlobals.FormatValue(_Value, type, style);

        /// <summary>
        /// Whitespace counts as empty, so both null and "  " return true.
        /// </summary>
        public virtual bool IsEmpty() => string.IsNullOrWhiteSpace(_Value);

        /// <summary>
        /// Integer and double parsing pass CoreGlobals.DefaultCulture, while boolean and date
        /// parsing take only the text.
        /// </summary>
        public virtual int ToInteger() => CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture);

        public virtual double ToDouble() => CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture);

        public virtual bool ToBoolean() => CoreGlobals.ParseBoolean(_Value);

        public virtual DateTime ToDateTime() => CoreGlobals.ParseDateTime(_Value);

        /// <summary>
        /// For example, Name "Tenor" and Value "3" give "Tenor=3"; interpolation turns a null part
        /// into an empty string.
        /// </summary>
        public override string ToString() => $"{_Name}={_Value}";

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Name { get => _Name; set => _Name = value; }

        [XmlElement(IsNullable = true)]
        [DataMember]
        public string Value { get => _Value; set => _Value = value; }

        [XmlIgnore]
        public object Tag { get => _Tag; set => _Tag = value; }

        /// <summary>
        /// A value written through one typed setter is read back only by parsing the stored text,
        /// so an exact round trip depends on ParseToString and the matching parser agreeing.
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
        /// Computed from the finaliser type, finaliser name and parameter name, the three a
        /// parameter is matched on.
        /// </summary>
        [XmlIgnore]
        public int Id => CoreGlobals.ComputeId(_FinaliserType + "|" + _FinaliserName + "|" + _Name, true);

        /// <summary>
        /// Part of Id, so renaming the finaliser changes the Id that an Id lookup matches on.
        /// </summary>
        [XmlElement(IsNullable = true)]
        [DataMember]
        public string FinaliserName { get => _FinaliserName; set => _FinaliserName = value; }

        /// <summary>
        /// Serialized as a plain element and also part of Id.
        /// </summary>
        [XmlElement]
        [DataMember]
        public FinaliserType FinaliserType { get => _FinaliserType; set => _FinaliserType = value; }

        string _Name;
        /// <summary>
        /// Null means no value; Reset puts the field back to null.
        /// </summary>
        string _Value;
        string _FinaliserName;
        FinaliserType _FinaliserType;
        object _Tag;
    }
}

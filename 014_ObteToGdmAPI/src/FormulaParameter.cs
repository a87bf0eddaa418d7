/*
 * Holds one formula parameter as text (name, display name, description, value and default value)
 * plus an untyped Tag, and exposes it as a property item of type String. The typed accessors parse
 * the stored string on each read and convert back to text on each write, so only the string form
 * is kept. Serialization round-trips through BaseGlobals and CopyFrom, which copies the five
 * string fields but not Tag.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
#region FormulaParameter

    [
        SerializableAttribute,
        DataContractAttribute,
        GuidAttribute("1C4F432B-252F-47F9-A4CF-F1D3B3F9EF26"),
        ClassInterface(ClassInterfaceType.None),
        ComDefaultInterface(typeof(_FormulaParameter)),
        XmlTypeAttribute(Namespace="java:com.lorvidex.formula")
    ]
    public class FormulaParameter : IEntity<FormulaParameter>, IPropertyItem, _FormulaParameter
    {

        private string _Name = null;
        private string _DisplayName = null;
        private string _Description = null;
        private string _Value = null;
        private string _DefaultValue = null;
        /// <summary>
        /// Runtime-only data: it is excluded from XML and is not copied by CopyFrom, so a clone or
        /// deserialized copy starts with a null Tag.
        /// </summary>
        private object _Tag = null;

        #region IEntity Implementation

        public string ToXml()
        {
            return BaseGlobals.ConvertToXml(this);
        }

        public void FromXml(string xml)
        {
            CopyFrom(BaseGlobals.ConvertFromXml<FormulaParameter>(xml));
        }

        public string ToJson()
        {
            return BaseGlobals.ConvertToJson(this);
        }

        public void FromJson(string json)
        {
            CopyFrom(BaseGlobals.ConvertFromJson<FormulaParameter>(json));
        }

        public FormulaParameter Clone()
        {
            FormulaParameter parameter = new FormulaParameter();

            CopyTo(parameter);

            return parameter;
        }

        /// <summary>
        /// Only the five string fields are copied. Tag is left unchanged on the target.
        /// </summary>
        public void CopyFrom(FormulaParameter parameter)
        {
            _Name = parameter.Name;
            _DisplayName = parameter.DisplayName;
            _Description = parameter.Description;
            _Value = parameter.Value;
            _DefaultValue = parameter.DefaultValue;
        }

        public void CopyTo(FormulaParameter parameter)
        {
            parameter.CopyFrom(this);
        }

        #endregion

        #region IPropertyItem Implementation

        /// <summary>
        /// A parameter has no identity of its own: Id always reads 0 and assignments are discarded.
        /// Parameters are told apart by Name, which is how Formula.GetParameters deduplicates them.
        /// </summary>
        int IReadOnlyId.Id => 0;

        int IId.Id { get => 0; set {} }

        [
            XmlElement(IsNullable=true),
            DataMember,
            GdmElement(GdmElementFlags.Export | GdmElementFlags.Compress)
        ]
        public string Name
        {
            get => _Name;
            set => _Name = value;
        }

        [
            XmlElement(IsNullable=true),
            DataMember,
            GdmElement(GdmElementFlags.Export | GdmElementFlags.Compress)
        ]
        public string Value
        {
            get => _Value;
            set => _Value = value;
        }

        [
            XmlElement(IsNullable=true),
            DataMember,
            GdmElement(GdmElementFlags.Export | GdmElementFlags.Compress)
        ]
        public string DefaultValue
        {
            get => _DefaultValue;
            set => _DefaultValue = value;
        }

        [
            XmlElement(IsNullable=true),
            DataMember,
            GdmElement(GdmElementFlags.Export | GdmElementFlags.Compress)
        ]
        public string DisplayName
        {
            get => _DisplayName;
            set => _DisplayName = value;
        }

        [
            XmlElement(IsNullable=true),
            DataMember,
            GdmElement(GdmElementFlags.Export | GdmElementFlags.Compress)
        ]
        public string Description
        {
            get => _Description;
            set => _Description = value;
        }

        /// <summary>
        /// The type is fixed as String with TypeId 11, whatever the value holds. Both setters
        /// discard their input.
        /// </summary>
        int IReadOnlyPropertyItem.TypeId => 11;

        int IPropertyItem.TypeId { get => 11; set {} }

        BaseType IReadOnlyPropertyItem.Type => BaseType.String;

        BaseType IPropertyItem.Type { get => BaseType.String; set {} }

        [XmlIgnore]
        public object Tag
        {
            get => _Tag;
            set => _Tag = value;
        }

        /// <summary>
        /// Clears only the current value. DefaultValue is kept, so a caller can still fall back to
        /// it.
        /// </summary>
        public virtual void Reset()
        {
            _Value = null;
        }

        [XmlIgnore]
        public virtual double ValueAsDouble
        {
            get => ToDouble();
            // Each typed setter stores the text form from PropertyItem.ParseToString. Each getter
            // parses that text again through the matching To* method.
            set => Value = PropertyItem.ParseToString(value);
        }

        [XmlIgnore]
        public virtual int ValueAsInteger
        {
            get => ToInteger();
            set => Value = PropertyItem.ParseToString(value);
        }

        [XmlIgnore]
        public virtual bool ValueAsBoolean
        {
            get => ToBoolean();
            set => Value = PropertyItem.ParseToString(value);
        }

        [XmlIgnore]
        public virtual DateTime ValueAsDateTime
        {
            get => ToDateTime();
            set => Value = PropertyItem.ParseToString(value);
        }

        public virtual string FormatBoolean(string style="") => ToBoolean().FormatBoolean(style);

        public virtual string FormatInteger(string style="") => ToInteger().FormatInteger(style);

        public virtual string FormatDouble(string style="") => ToDouble().FormatDouble(style);

        public virtual string FormatDateTime(string style="") => ToDateTime().FormatDateTime(style);

        /// <summary>
        /// Formats the raw string according to the requested type, without first parsing it into
        /// one of the typed properties.
        /// </summary>
        public virtual string FormatValue(BaseType type, string style="") => _Value.FormatValue(type, style);

        #endregion

        #region Operations

        /// <summary>
        /// True for null, empty and whitespace-only values alike.
        /// </summary>
        public virtual bool IsEmpty() => string.IsNullOrWhiteSpace(_Value);

        /// <summary>
        /// Integer and double parsing use CoreGlobals.DefaultCulture, while the boolean and date
        /// parsers below are called without a culture argument.
        /// </summary>
        public virtual int ToInteger() => _Value.ParseInteger(CoreGlobals.DefaultCulture);

        public virtual double ToDouble() => _Value.ParseDouble(CoreGlobals.DefaultCulture);

        public virtual bool ToBoolean() => _Value.ParseBoolean();

        public virtual DateTime ToDateTime() => _Value.ParseDateTime();

        #endregion

        #region Constructors

        public FormulaParameter() : this(null, null) {}

        public FormulaParameter(string name, string value) : this(name, value, null) {}

        /// <summary>
        /// DisplayName and DefaultValue stay null with every constructor.
        /// </summary>
        public FormulaParameter(string name, string value, string description)
        {
            _Name = name;
            _Value = value;
            _Description = description;
        }

        /// <summary>
        /// A non-string value is turned into text with PropertyItem.ParseToString, the same
        /// conversion the typed setters use.
        /// </summary>
        public FormulaParameter(string name, object value) : this(name, PropertyItem.ParseToString(value)) { }

        /// <summary>
        /// Only Name and Value are taken from the item. Its description, type and id are not
        /// copied.
        /// </summary>
        public FormulaParameter(IReadOnlyPropertyItem item) : this(item.Name, item.Value) {}

        #endregion

    }

#endregion

}

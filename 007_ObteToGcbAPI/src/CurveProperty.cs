using System;
using System.Xml;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
	/// <summary>
	/// An object that represents an item property.
	/// </summary>
	[Guid("7093C86B-8552-48D9-A1F6-777036EA1A20"), ClassInterface(ClassInterfaceType.None), ComDefaultInterface(typeof(_CurveProperty))]
	[XmlType(Namespace = "java:com.lorvidex.curvebuilder.entity")]
	[DataContract]
	[Serializable]
	public class CurveProperty : IEntity<CurveProperty>, ICloneable<CurveProperty>, IPropertyItem, _CurveProperty
	{
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml<CurveProperty>(this);
		}
		/// <summary>
		/// FromXml and FromJson copy the parsed Name and Value into this instance, so references
		/// other code holds to it stay valid. Tag is left unchanged.
		/// </summary>
		public virtual void FromXml(string xml)
		{
			this.CopyFrom(BaseGlobals.ConvertFromXml<CurveProperty>(xml));
		}
		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<CurveProperty>(this);
		}
		public virtual void FromJson(string json)
		{
			this.CopyFrom(BaseGlobals.ConvertFromJson<CurveProperty>(json));
		}
		/// <summary>
		/// Clone copies only Name and Value, through CopyTo; Tag is not carried over to the copy.
		/// </summary>
		public CurveProperty Clone()
		{
			var item = new CurveProperty();
			this.CopyTo(item);
			return item;
		}
		public CurveProperty()
			: this(null, null)
		{
		}
		public CurveProperty(string name, string value)
		{
			this._name = name;
			this._value = value;
		}
		/// <summary>
		/// The object value is turned into a string once, here, because Value is stored only as
		/// text.
		/// </summary>
		public CurveProperty(string name, object value)
			: this(name, PropertyItem.ParseToString(value))
		{
		}
		public CurveProperty(IReadOnlyPropertyItem item)
			: this(item.Name, item.Value)
		{
		}
		#region "ICopyable Implements"

		/// <summary>
		/// Only Name and Value are copied. Tag is treated as caller-owned data and is left as it
		/// is.
		/// </summary>
		public virtual void CopyFrom(CurveProperty item)
		{
			this._name = item.Name;
			this._value = item.Value;
		}
		public virtual void CopyTo(CurveProperty item)
		{
			item.CopyFrom(this);
		}

		#endregion

		#region "Propeties Implements"

		private string _name;
		/// <summary>
		/// Gets or sets the property name of the curve as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Name
		{
			get { return this._name; }
			set { this._name = value; }
		}

		private string _value;
		/// <summary>
		/// Gets or sets the property value of the curve that represents its read-write value as a <see cref="System.String"> value.</see>
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember]
		[GdmElement(GdmElementFlags.Blueprint | GdmElementFlags.SuppressDataCopying)]
		public string Value
		{
			get { return this._value; }
			set { this._value = value; }
		}

		private object _tag;
		/// <summary>
		/// Gets or sets the property data of the curve that represents its read-write value as a <see cref="System.Object"> value.</see>
		/// </summary>
		[XmlIgnore]
		public object Tag
		{
			get { return this._tag; }
			set { this._tag = value; }
		}

		#endregion

		#region IEntity Implements

		/// <summary>
		/// Reset clears the value but keeps the name, so the property still matches name lookups
		/// afterwards.
		/// </summary>
		public virtual void Reset()
		{
			this._value = null;
		}
		#endregion

		#region "IPropertyItem Implements"

		/// <summary>
		/// The typed getters parse the stored string on every read, and each setter turns its value
		/// back into a string; so a value set through one type can be read back through another
		/// only if the parse accepts it.
		/// </summary>
		[XmlIgnore]
		public virtual double ValueAsDouble
		{
			get { return this.ToDouble(); }
			set { this.Value = PropertyItem.ParseToString(value); }
		}
		[XmlIgnore]
		public virtual int ValueAsInteger
		{
			get { return this.ToInteger(); }
			set { this.Value = PropertyItem.ParseToString(value); }
		}
		[XmlIgnore]
		public virtual bool ValueAsBoolean
		{
			get { return this.ToBoolean(); }
			set { this.Value = PropertyItem.ParseToString(value); }
		}
		[XmlIgnore]
		public virtual DateTime ValueAsDateTime
		{
			get { return this.ToDateTime(); }
			set { this.Value = PropertyItem.ParseToString(value); }
		}

		/// <summary>
		/// Each Format method parses the string first, then formats the result, so the output
		/// reflects the parsed value, not the raw text.
		/// </summary>
		public virtual string FormatBoolean(string style = "")
		{
			return CoreGlobals.FormatBoolean(this.ToBoolean(), style);
		}
		public virtual string FormatInteger(string style = "")
		{
			return CoreGlobals.FormatInteger(this.ToInteger(), style);
		}
		public virtual string FormatDouble(string style = "")
		{
			return CoreGlobals.FormatDouble(this.ToDouble(), style);
		}
		public virtual string FormatDateTime(string style = "")
		{
			return CoreGlobals.FormatDateTime(this.ToDateTime(), style);
		}
		public virtual string FormatValue(BaseType type, string style = "")
		{
			return BaseGlobals.FormatValue(this._value, type, style);
		}
		public virtual bool IsEmpty()
		{
			// Whitespace-only text counts as empty as well as null and "", for example "  ".
			return String.IsNullOrWhiteSpace(this._value);
		}
		#endregion

		#region "Implements"

		/// <summary>
		/// Through the id and type interfaces, every property reports Id 0 and type String, and
		/// setting these values has no effect.
		/// </summary>
		int IReadOnlyId.Id => 0;
		int IReadOnlyPropertyItem.TypeId => (int)BaseType.String;
		BaseType IReadOnlyPropertyItem.Type => BaseType.String;

		int IId.Id { get { return 0; } set { } }
		int IPropertyItem.TypeId { get { return (int)BaseType.String; } set { } }
		BaseType IPropertyItem.Type { get { return BaseType.String; } set { } }
		#endregion

		#region "Casting"

		/// <summary>
		/// Gets the value of the curve property as a <see cref="System.Double">double</see> value
		/// </summary>
		/// <returns>A <see cref="System.Double">double</see> value which is the cast of <see cref="Value">Value</see> property.</returns>
		public virtual double ToDouble()
		{
			// Parsing uses CoreGlobals.DefaultCulture, so the decimal separator follows that
			// culture, not the thread culture.
			return CoreGlobals.ParseDouble(this._value, CoreGlobals.DefaultCulture);
		}

		/// <summary>
		/// Gets the value of the curve property as a <see cref="System.Int32">int</see> value
		/// </summary>
		/// <returns>A <see cref="System.Int32">int</see> value which is the cast of <see cref="Value">Value</see> property.</returns>
		public virtual int ToInteger()
		{
			return CoreGlobals.ParseInteger(this._value, CoreGlobals.DefaultCulture);
		}

		/// <summary>
		/// Gets the value of the curve property as a <see cref="System.Boolean">boolean</see> value
		/// </summary>
		/// <returns>A <see cref="System.Boolean">boolean</see> value that is the cast of <see cref="Value">Value</see> property.</returns>
		public virtual bool ToBoolean()
		{
			return CoreGlobals.ParseBoolean(this._value);
		}

		/// <summary>
		/// Gets the value of the curve property as a <see cref="System.DateTime">datetime</see> value
		/// </summary>
		/// <returns>A <see cref="System.DateTime">datetime</see> value which is the cast of <see cref="Value">Value</see> property.</returns>
		public virtual DateTime ToDateTime()
		{
			return CoreGlobals.ParseDateTime(this._value);
		}
		#endregion
	}
}

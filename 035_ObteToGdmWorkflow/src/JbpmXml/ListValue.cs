/*
 * Models a list-valued workflow variable that keeps its items in one typed list per kind. Each
 * list serializes as repeated child elements named string, int, byte, float, double, boolean,
 * date, long, short or expression, and there can also be one nested list element. When built from
 * API values, Initialize fills a single list chosen by the kind of the first item. Reading XML
 * instead fills whichever lists the document has elements for. Parsing, cloning and copying all
 * pass through CopyFrom, which gives every list a fresh instance and clones the nested list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web.Services;
using System.Web.Services.Protocols;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Runtime.CompilerServices;
using ObteTo.Gdm.Base;
namespace ObteTo.Gdm.Workflow.JbpmXml
{
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class ListValue : IEntity<ListValue>
	{
		#region Attributes
		/// <summary>
		/// None of the typed lists is initialized here, so on a default-constructed instance every
		/// list property returns null until a setter, Initialize or CopyFrom assigns it.
		/// </summary>
		private List<StringValue> _StringValues;
		private List<IntegerValue> _IntegerValues;
		private List<ByteValue> _ByteValues;
		private List<FloatValue> _FloatValues;
		private List<DoubleValue> _DoubleValues;
		private List<BoolValue> _BooleanValues;
		private List<DateValue> _DateValues;
		private List<LongValue> _LongValues;
		private List<ShortValue> _ShortValues;
		private List<StringValue> _ExpressionValues;
		private ListValue _ListValue;
		#endregion
		#region Serialization
		public virtual string ToXml()
		{
			return (this).ConvertToXml();
		}
		public virtual void FromXml(string xml)
		{
			var value = xml.ConvertFromXml<ListValue>();	CopyFrom(value);
		}
		public virtual string ToJson()
		{
			return (this).ConvertToJson();
		}
		public virtual void FromJson(string json)
		{
			var value = json.ConvertFromJson<ListValue>();	CopyFrom(value);
		}
		#endregion
		#region Initialize
		#region Initialize methods
		/// <summary>
		/// Initializes a newly created ListValue instance.
		/// </summary>
		private void Initialize(API.Values values)
		{
			// A null or empty collection leaves every list null, so all Has properties stay false.
			if (values == null || values.Count == 0)
			{
				return;
			}
			
			// Check the first element to determine the type
			var firstValue = values[0];
			
			// Only the first item's kind is checked, and the whole collection goes to the matching
			// helper. For example, a collection whose first item is Int is passed entirely to
			// ToIntegerValues, the result is stored in _IntegerValues, and every other list stays
			// null.
			switch (firstValue.Kind)
			{
				case API.ValueKind.String:
				_StringValues = values.ToStringValues();
				break;
				case API.ValueKind.Int:
				_IntegerValues = values.ToIntegerValues();
				break;
				case API.ValueKind.Long:
				_LongValues = values.ToLongValues();
				break;
				case API.ValueKind.Boolean:
				_BooleanValues = values.ToBooleanValues();
				break;
				case API.ValueKind.Date:
				_DateValues = values.ToDateValues();
				break;
				case API.ValueKind.Short:
				_ShortValues = values.ToShortValues();
				break;
				case API.ValueKind.Byte:
				_ByteValues = values.ToByteValues();
				break;
				case API.ValueKind.Float:
				_FloatValues = values.ToFloatValues();
				break;
				case API.ValueKind.Double:
				_DoubleValues = values.ToDoubleValues();
				break;
				// Expression items use the same string conversion as strings but are stored
				// separately, so they serialize as expression elements rather than string
				// elements.
				case API.ValueKind.Expression:
				_ExpressionValues = values.ToStringValues();
				break;
				// List and Map kinds, like any kind without a case, leave every list null, and the
				// nested list is not set here either.
				case API.ValueKind.List:
				case API.ValueKind.Map:
				break;
			}
		}
		#endregion
		
		public ListValue()
		{
		}
		
		/// <summary>
		/// Wraps the sequence in an API.Values and passes it to the other constructor, so both
		/// constructors run the same Initialize.
		/// </summary>
		public ListValue(IEnumerable<API.Value> values) : this (new API.Values(values))
		{
		}
		
		public ListValue(API.Values values)
		{
			Initialize(values);
		}
		#region ICloneable Members
		public ListValue Clone()
		{
			var type = new ListValue();
			CopyTo(type);
			return type;
		}
		#endregion

		#region ICopyable Members
		/// <summary>
		/// After this call every typed list is non-null: a null list on the source becomes an empty
		/// list, which the Has properties still report as false. Each new list holds what Clone
		/// returns for the source items, so adding or removing items on one instance does not show
		/// on the other.
		/// </summary>
		public virtual void CopyFrom(ListValue value)
		{
			_StringValues = new List<StringValue>(((IEnumerable<StringValue>)value.StringValues ?? new StringValue[0]).Clone());
			_IntegerValues = new List<IntegerValue>(((IEnumerable<IntegerValue>)value.IntegerValues ?? new IntegerValue[0]).Clone());
			_ByteValues = new List<ByteValue>(((IEnumerable<ByteValue>)value.ByteValues ?? new ByteValue[0]).Clone());
			_FloatValues = new List<FloatValue>(((IEnumerable<FloatValue>)value.FloatValues ?? new FloatValue[0]).Clone());
			_DoubleValues = new List<DoubleValue>(((IEnumerable<DoubleValue>)value.DoubleValues ?? new DoubleValue[0]).Clone());
			_BooleanValues = new List<BoolValue>(((IEnumerable<BoolValue>)value.BooleanValues ?? new BoolValue[0]).Clone());
			_DateValues = new List<DateValue>(((IEnumerable<DateValue>)value.DateValues ?? new DateValue[0]).Clone());
			_LongValues = new List<LongValue>(((IEnumerable<LongValue>)value.LongValues ?? new LongValue[0]).Clone());
			_ShortValues = new List<ShortValue>(((IEnumerable<ShortValue>)value.ShortValues ?? new ShortValue[0]).Clone());
			_ExpressionValues = new List<StringValue>(((IEnumerable<StringValue>)value.ExpressionValues ?? new StringValue[0]).Clone());
			// The nested list is copied through its own Clone, which recurses into CopyFrom for
			// any deeper nesting. A null nested list stays null.
			_ListValue = value.Listvalue?.Clone();
		}
		public virtual void CopyTo(ListValue value)
		{
			value.CopyFrom(this);
		}
		#endregion
		#endregion
		#region Properties
		/// <summary>
		/// XmlElement on a list writes each item as a sibling string element with no wrapper, and
		/// reading gathers the string elements back into this list.
		/// </summary>
		[XmlElement("string")]
		public List<StringValue> StringValues
		{
			get
			{
				return _StringValues;
			}
			set
			{
				_StringValues = value;
			}
		}
		[XmlElement("int")]
		public List<IntegerValue> IntegerValues
		{
			get
			{
				return _IntegerValues;
			}
			set
			{
				_IntegerValues = value;
			}
		}
		[XmlElement("byte")]
		public List<ByteValue> ByteValues
		{
			get
			{
				return _ByteValues;
			}
			set
			{
				_ByteValues = value;
			}
		}
		[XmlElement("float")]
		public List<FloatValue> FloatValues
		{
			get
			{
				return _FloatValues;
			}
			set
			{
				_FloatValues = value;
			}
		}
		[XmlElement("double")]
		public List<DoubleValue> DoubleValues
		{
			get
			{
				return _DoubleValues;
			}
			set
			{
				_DoubleValues = value;
			}
		}
		[XmlElement("boolean")]
		public List<BoolValue> BooleanValues
		{
			get
			{
				return _BooleanValues;
			}
			set
			{
				_BooleanValues = value;
			}
		}
		[XmlElement("date")]
		public List<DateValue> DateValues
		{
			get
			{
				return _DateValues;
			}
			set
			{
				_DateValues = value;
			}
		}
		[XmlElement("long")]
		public List<LongValue> LongValues
		{
			get
			{
				return _LongValues;
			}
			set
			{
				_LongValues = value;
			}
		}
		[XmlElement("short")]
		public List<ShortValue> ShortValues
		{
			get
			{
				return _ShortValues;
			}
			set
			{
				_ShortValues = value;
			}
		}
		[XmlElement("expression")]
		public List<StringValue> ExpressionValues
		{
			get
			{
				return _ExpressionValues;
			}
			set
			{
				_ExpressionValues = value;
			}
		}
		/// <summary>
		/// Holds at most one nested list, written as a single list child element. It stays null
		/// unless it is set, copied or read from XML.
		/// </summary>
		[XmlElement("list")]
		public ListValue Listvalue
		{
			get
			{
				return _ListValue;
			}
			set
			{
				_ListValue = value;
			}
		}
		#endregion
		#region IReplicable
		private object _Tag;
		[XmlIgnore()]
		public object Tag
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
		#region Properties (non-serialized)
		[XmlIgnore()]
		public bool HasStringValues
		{
			get
			{
				return (_StringValues != null && _StringValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasIntegerValues
		{
			get
			{
				return (_IntegerValues != null && _IntegerValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasByteValues
		{
			get
			{
				return (_ByteValues != null && _ByteValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasFloatValues
		{
			get
			{
				return (_FloatValues != null && _FloatValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasDoubleValues
		{
			get
			{
				return (_DoubleValues != null && _DoubleValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasBooleanValues
		{
			get
			{
				return (_BooleanValues != null && _BooleanValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasDateValues
		{
			get
			{
				return (_DateValues != null && _DateValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasLongValues
		{
			get
			{
				return (_LongValues != null && _LongValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasShortValues
		{
			get
			{
				return (_ShortValues != null && _ShortValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasExpressionValues
		{
			get
			{
				return (_ExpressionValues != null && _ExpressionValues.Count > 0);
			}
		}
		[XmlIgnore()]
		public bool HasListValue
		{
			get
			{
				// Unlike the other Has properties, this checks only for null, so an empty nested
				// list still counts as present.
				return (_ListValue != null);
			}
		}
		#endregion
	}
}

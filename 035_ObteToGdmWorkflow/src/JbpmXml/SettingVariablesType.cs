/*
 * Holds one workflow variable in XML form: a name from NamedType plus a typed value, with each
 * kind mapped to its own child element such as string, int or map. The constructors take a Value
 * or a Variable and call Initialize, which fills the one field that matches the value's kind;
 * ToVariable goes the other way. Type reports which field is set, and Kind turns that name into a
 * ValueKind through GwfGlobals. The XML and JSON methods round-trip through BaseGlobals and copy
 * the result into this instance with CopyFrom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Workflow.API;

namespace ObteTo.Gdm.Workflow.JbpmXml {
	/// <summary>
	/// Element definition for a variable - setting naming and value.
	/// </summary>
	[Serializable()]
	[System.Runtime.InteropServices.ComVisible(false)]
	public class SettingVariablesType : NamedType, IEntity<SettingVariablesType> {
		#region IEntity<SettingVariablesType> Members

		/// <exclude/>
		public override string ToXml() {
			return BaseGlobals.ConvertToXml<SettingVariablesType>(this);
		}

		/// <exclude/>
		public override void FromXml(string xml) {
			// Deserializes into a temporary instance and copies it in, so this object keeps its
			// identity and callers already holding it see the new values.
			CopyFrom(BaseGlobals.ConvertFromXml<SettingVariablesType>(xml));
		}

		/// <exclude/>
		public override string ToJson() {
			return BaseGlobals.ConvertToJson<SettingVariablesType>(this);
		}

		/// <exclude/>
		public override void FromJson(string json) {
			CopyFrom(BaseGlobals.ConvertFromJson<SettingVariablesType>(json));
		}

		/// <exclude/>
		public SettingVariablesType Clone() {
			SettingVariablesType newInstance = new SettingVariablesType();

			CopyTo(newInstance);

			return newInstance;
		}

		/// <exclude/>
		public virtual void CopyFrom(SettingVariablesType type) {
			// The NamedType part is copied first, then each value field.
			base.CopyFrom(type);

			// Value objects are assigned as references, not cloned, so a StringValue copied here
			// is the same object in both instances and editing its Value changes both.
			_StringValue = type.StringValue;
			_IntegerValue = type.IntegerValue;
			_IntegerValue = type.IntegerValue;
			_ByteValue = type.ByteValue;
			_FloatValue = type.FloatValue;
			_DoubleValue = type.DoubleValue;
			_BooleanValue = type.BooleanValue;
			_DateValue = type.DateValue;
			_LongValue = type.LongValue;
			_ShortValue = type.ShortValue;
			_ListValue = type.ListValue;
			_MapValue = type.MapValue;
			_ExpressionValue = type.ExpressionValue;
		}

		/// <exclude/>
		public virtual void CopyTo(SettingVariablesType type) {
			type.CopyFrom(this);
		}
		#endregion
		/// <summary>
		/// Each value property maps to a child element named after its kind, and the names match
		/// the strings Type returns: &lt;string value="x"/&gt; fills StringValue, and Type then
		/// gives "string".
		/// </summary>
		[XmlElement("string")]
		public StringValue StringValue {
			get { return _StringValue; }
			set { _StringValue = value; }
		}

		[XmlElement("int")]
		public IntegerValue IntegerValue {
			get { return _IntegerValue; }
			set { _IntegerValue = value; }
		}
	
		[XmlElement("byte")]
		public ByteValue ByteValue {
			get { return _ByteValue; }
			set { _ByteValue = value; }
		}

		[XmlElement("float")]
		public FloatValue FloatValue {
			get { return _FloatValue; }
			set { _FloatValue = value; }
		}

		[XmlElement("double")]
		public DoubleValue DoubleValue {
			get { return _DoubleValue; }
			set { _DoubleValue = value; }
		}
	
		[XmlElement("boolean")]
		public BoolValue BooleanValue {
			get { return _BooleanValue; }
			set { _BooleanValue = value; }
		}

		[XmlElement("date")]
		public DateValue DateValue {
			get { return _DateValue; }
			set { _DateValue = value; }
		}
	
		[XmlElement("long")]
		public LongValue LongValue {
			get { return _LongValue; }
			set { _LongValue = value; }
		}
		
		[XmlElement("short")]
		public ShortValue ShortValue {
			get { return _ShortValue; }
			set { _ShortValue = value; }
		}

		[XmlElement("list")]
		public ListValue ListValue {
			get { return _ListValue; }
			set { _ListValue = value; }
		}
	
		[XmlElement("map")]
		public MapValue MapValue {
			get { return _MapValue; }
			set { _MapValue = value; }
		}

		[XmlElement("expression")]
		public ExpressionValue ExpressionValue {
			get { return _ExpressionValue; }
			set { _ExpressionValue = value; }
		}

		[XmlIgnore]
		public ValueKind Kind {
			// Kind depends on Type, so it follows the same precedence when more than one value is
			// set.
			get { return GwfGlobals.GetValueKind(Type); }
		}

		public Variable ToVariable() {
			return new Variable(this);
		}

		/// <summary>
		/// The first non-null field wins, checked in this fixed order rather than in property
		/// order. With IntegerValue and LongValue both set, the result is "int"; with none set, it
		/// is the empty string.
		/// </summary>
		[XmlIgnore]
		public string Type {
			get {
				if (_StringValue != null)
					return "string";
				if (_IntegerValue != null)
					return "int";
				if (_LongValue != null)
					return "long";
				if (_BooleanValue != null)
					return "boolean";
				if (_DateValue != null)
					return "date";
				if (_ShortValue != null)
					return "short";
				if (_ByteValue != null)
					return "byte";
				if (_FloatValue != null)
					return "float";
				if (_DoubleValue != null)
					return "double";
				if (_ListValue != null)
					return "list";
				if (_MapValue != null)
					return "map";
				if (_ExpressionValue != null)
					return "expression";
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Sets only the field that matches value.Kind and clears no other, which fits the
		/// constructors because they call it on a fresh instance. A kind without a case here leaves
		/// every field null.
		/// </summary>
		internal void Initialize(Value value) {
			switch (value.Kind) {
				case ValueKind.String:
					this.StringValue = new StringValue(value.StringValue);
					break;
				case ValueKind.Int:
					this.IntegerValue = new IntegerValue(value.IntegerValue);
					break;
				case ValueKind.Long:
					this.LongValue = new LongValue(value.LongValue);
					break;
				case ValueKind.Boolean:
					this.BooleanValue = new BoolValue(value.BooleanValue);
					break;
				case ValueKind.Date:
					this.DateValue = new DateValue(value.DateValue);
					break;
				case ValueKind.Short:
					this.ShortValue = new ShortValue(value.ShortValue);
					break;
				case ValueKind.Byte:
					this.ByteValue = new ByteValue(value.ByteValue);
					break;
				case ValueKind.Float:
					this.FloatValue = new FloatValue(value.FloatValue);
					break;
				case ValueKind.Double:
					this.DoubleValue = new DoubleValue(value.DoubleValue);
					break;
				case ValueKind.List:
					// A List or Map value whose collection is null sets nothing, so Type then
					// reports an empty string.
					if (value.ListValues != null)
						this.ListValue = new ListValue(value.ListValues);
					break;
				case ValueKind.Map:
					if (value.MapEntries != null)
						this.MapValue = new MapValue(((CollectionBase<Value>)value.MapEntries).ToArray());
					break;
				case ValueKind.Expression:
					this.ExpressionValue = new ExpressionValue(value.ExpressionValue);
					break;
			}
		}
		
		public SettingVariablesType() {
		}

		public SettingVariablesType(Value value) {
			Initialize(value);
		}

		/// <summary>
		/// Name and description go to the NamedType constructor, and the value comes from the
		/// variable's DefaultValue.
		/// </summary>
		public SettingVariablesType(Variable variable) : base(variable.Name, variable.Description) {
			Initialize(variable.DefaultValue);
		}
		
		#region Private Fields

		/// <summary>
		/// Initialize sets one of these; when several are set through the properties, Type and Kind
		/// pick by their own order.
		/// </summary>
		private StringValue _StringValue;
		private IntegerValue _IntegerValue;
		private ByteValue _ByteValue;
		private FloatValue _FloatValue;
		private DoubleValue _DoubleValue;
		private BoolValue _BooleanValue;
		private DateValue _DateValue;
		private LongValue _LongValue;
		private ShortValue _ShortValue;
		private ListValue _ListValue;
		private MapValue _MapValue;
		private ExpressionValue _ExpressionValue;
		#endregion Private Fields
	}
}

namespace ObteTo.Gdm.Workflow.JbpmXml
{
	using System;
	using System.Runtime.InteropServices;
	using System.Xml.Serialization;
	using ObteTo.Gdm.Base;

	/// <summary>
	/// Key entry that holds one typed value. Each slot serialises under its own element name, such
	/// as "string", "int" or "map". Nothing stops more than one slot being set; when that happens,
	/// Type and Kind report only the first non-null slot in their fixed order.
	/// </summary>
	[Serializable]
	[ComVisibleAttribute(false)]
	public class MapKeyVal : IEntity<MapKeyVal>, IReadOnlyEntity<MapKeyVal>
	{
		public virtual string ToXml()
		{
			return BaseGlobals.ConvertToXml(this);
		}

		public virtual void FromXml( string xml )
		{
			// Parses into a temporary instance and then copies it into this one, so outside
			// references to this object stay valid. Every slot is overwritten, and a slot missing
			// from the XML becomes null here. Tag is left as it was.
			CopyFrom(BaseGlobals.ConvertFromXml<MapKeyVal>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson(this);
		}

		public virtual void FromJson( string json )
		{
			// Works the same way as FromXml: it replaces every slot and keeps Tag.
			CopyFrom(BaseGlobals.ConvertFromJson<MapKeyVal>(json));
		}

		/// <summary>
		/// Goes through CopyTo and CopyFrom, so each value object is cloned rather than shared with
		/// the source. Tag is not carried over to the clone.
		/// </summary>
		public MapKeyVal Clone()
		{
			MapKeyVal obj = new MapKeyVal();
			this.CopyTo(obj);
			return obj;
		}

		/// <summary>
		/// Assigns every slot, including null ones, so after the call this entry mirrors the source
		/// and holds no stale values. A null argument throws NullReferenceException on the first
		/// property read. Tag is not copied.
		/// </summary>
		public virtual void CopyFrom( MapKeyVal value )
		{
			_StringValue = value.StringValue != null ? value.StringValue.Clone() : null;
			_IntegerValue = value.IntegerValue != null ? value.IntegerValue.Clone() : null;
			_ByteValue = value.ByteValue != null ? value.ByteValue.Clone() : null;
			_FloatValue = value.FloatValue != null ? value.FloatValue.Clone() : null;
			_DoubleValue = value.DoubleValue != null ? value.DoubleValue.Clone() : null;
			_BooleanValue = value.BooleanValue != null ? value.BooleanValue.Clone() : null;
			_DateValue = value.DateValue != null ? value.DateValue.Clone() : null;
			_LongValue = value.LongValue != null ? value.LongValue.Clone() : null;
			_ShortValue = value.ShortValue != null ? value.ShortValue.Clone() : null;
			_ListValue = value.ListValue != null ? value.ListValue.Clone() : null;
			_MapValue = value.MapValue != null ? value.MapValue.Clone() : null;
			_ExpressionValue = value.ExpressionValue != null ? value.ExpressionValue.Clone() : null;
		}

		public virtual void CopyTo( MapKeyVal value )
		{
			// Copies in the reverse direction, so the target's CopyFrom override decides what gets
			// copied.
			value.CopyFrom(this);
		}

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
		private StringValue _ExpressionValue;
		private object _Tag;

        /// <summary>
        /// Gets or sets the <see cref="StringValue"/>.
        /// </summary>
        /// <value>The <see cref="StringValue"/>.</value>
        [XmlElement("string")]
        public StringValue StringValue { get { return _StringValue; } set { _StringValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="IntegerValue"/>.
        /// </summary>
        /// <value>The <see cref="IntegerValue"/>.</value>
        [XmlElement("int")]
        public IntegerValue IntegerValue { get { return _IntegerValue; } set { _IntegerValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="ByteValue"/>.
        /// </summary>
        /// <value>The <see cref="ByteValue"/>.</value>
        [XmlElement("byte")]
        public ByteValue ByteValue { get { return _ByteValue; } set { _ByteValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="FloatValue"/>.
        /// </summary>
        /// <value>The <see cref="FloatValue"/>.</value>
        [XmlElement("float")]
        public FloatValue FloatValue { get { return _FloatValue; } set { _FloatValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="DoubleValue"/>.
        /// </summary>
        /// <value>The <see cref="DoubleValue"/>.</value>
        [XmlElement("double")]
        public DoubleValue DoubleValue { get { return _DoubleValue; } set { _DoubleValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="BoolValue"/>.
        /// </summary>
        /// <value>The <see cref="BoolValue"/>.</value>
        [XmlElement("boolean")]
        public BoolValue BooleanValue { get { return _BooleanValue; } set { _BooleanValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="DateValue"/>.
        /// </summary>
        /// <value>The <see cref="DateValue"/>.</value>
        [XmlElement("date")]
        public DateValue DateValue { get { return _DateValue; } set { _DateValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="LongValue"/>.
        /// </summary>
        /// <value>The <see cref="LongValue"/>.</value>
        [XmlElement("long")]
        public LongValue LongValue { get { return _LongValue; } set { _LongValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="ShortValue"/>.
        /// </summary>
        /// <value>The <see cref="ShortValue"/>.</value>
        [XmlElement("short")]
        public ShortValue ShortValue { get { return _ShortValue; } set { _ShortValue = value; } }

        /// <summary>
        /// Gets or sets the expression value.
        /// </summary>
        /// <value>The expression value.</value>
        [XmlElement("expression")]
        public StringValue ExpressionValue { get { return _ExpressionValue; } set { _ExpressionValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="ListValue"/>.
        /// </summary>
        /// <value>The <see cref="ListValue"/>.</value>
        [XmlElement("list")]
        public ListValue ListValue { get { return _ListValue; } set { _ListValue = value; } }

        /// <summary>
        /// Gets or sets the <see cref="MapValue"/>.
        /// </summary>
        /// <value>The <see cref="MapValue"/>.</value>
        [XmlElement("map")]
        public MapValue MapValue { get { return _MapValue; } set { _MapValue = value; } }

        /// <summary>
		/// Gets or sets the <b>Tag</b>.
		/// </summary>
		/// <value>The <b>Tag</b>.</value>
		[XmlIgnore]
		public object Tag { get { return _Tag; } set { _Tag = value; } }

		/// <summary>
		/// Gets if the value of <see cref="StringValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasStringValue
		{
			get { return _StringValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="IntegerValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasIntegerValue
		{
			get { return _IntegerValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="ByteValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasByteValue
		{
			get { return _ByteValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="FloatValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasFloatValue
		{
			get { return _FloatValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="DoubleValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasDoubleValue
		{
			get { return _DoubleValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="BoolValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasBooleanValue
		{
			get { return _BooleanValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="DateValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasDateValue
		{
			get { return _DateValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="ShortValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasShortValue
		{
			get { return _ShortValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="LongValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasLongValue
		{
			get { return _LongValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="ExpressionValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasExpressionValue
		{
			get { return _ExpressionValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="ListValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasListValue
		{
			get { return _ListValue != null; }
		}

		/// <summary>
		/// Gets if the value of <see cref="MapValue"/> is not null.
		/// </summary>
		[XmlIgnore]
		public bool HasMapValue
		{
			get { return _MapValue != null; }
		}

		/// <summary>
		/// Gets the kind of the assigned value.
		/// </summary>
		[XmlIgnore]
		public API.ValueKind Kind
		{
			// Kind comes from the Type string, so it follows the same precedence. With no slot
			// set, the lookup receives an empty string.
			get { return API.GwfGlobals.GetValueKind(this.Type); }
		}

        /// <summary>
        /// Gets the type name of the assigned value.
        /// </summary>
        /// <value>The type name, or an empty string if no value is assigned.</value>
        [XmlIgnore]
		public string Type
		{
			// The order of checks matters when several slots are set. For example, with both a
			// string and an int assigned, the result is "string". Reordering these lines changes
			// what Type and Kind report for such entries. With no slot set, the result is the
			// empty string.
			get
			{
				if (_StringValue != null) return "string";
				if (_IntegerValue != null) return "int";
				if (_LongValue != null) return "long";
				if (_BooleanValue != null) return "boolean";
				if (_DateValue != null) return "date";
				if (_ShortValue != null) return "short";
				if (_ByteValue != null) return "byte";
				if (_FloatValue != null) return "float";
				if (_DoubleValue != null) return "double";
				if (_ExpressionValue != null) return "expression";
				if (_ListValue != null) return "list";
				if (_MapValue != null) return "map";
				return string.Empty;
			}
		}

		/// <summary>
		/// Only the scalar kinds and Expression are mapped here. For any other kind, every slot
		/// stays null and Type returns the empty string. An expression is stored as a StringValue
		/// but in its own slot, so Type reports "expression" and not "string".
		/// </summary>
		private void Initialize( API.Value value )
		{
			switch (value.Kind)
			{
				case ObteTo.Gdm.Workflow.API.ValueKind.String:
					_StringValue = new StringValue(value.StringValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Int:
					_IntegerValue = new IntegerValue(value.IntegerValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Long:
					_LongValue = new LongValue(value.LongValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Boolean:
					_BooleanValue = new BoolValue(value.BooleanValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Date:
					_DateValue = new DateValue(value.DateValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Short:
					_ShortValue = new ShortValue(value.ShortValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Byte:
					_ByteValue = new ByteValue(value.ByteValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Float:
					_FloatValue = new FloatValue(value.FloatValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Double:
					_DoubleValue = new DoubleValue(value.DoubleValue);
					break;
				case ObteTo.Gdm.Workflow.API.ValueKind.Expression:
					// This uses the expression slot, not the string slot, so the value serialises
					// under the "expression" element.
					_ExpressionValue = new StringValue(value.ExpressionValue);
					break;
			}
		}

        /// <summary>
        /// Creates and initializes an entity.
        /// </summary>
        public MapKeyVal() { }

        /// <summary>
        /// Creates and initializes an instance using the specified <see cref="ObteTo.Gdm.Workflow.API.Value"/>.
        /// </summary>
        /// <param name="value">The value to initialize.</param>
        public MapKeyVal(ObteTo.Gdm.Workflow.API.Value value) { Initialize(value); }
	}
}

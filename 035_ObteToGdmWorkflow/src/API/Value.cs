/*
 * Defines a typed value for workflow variables and a collection of those variables that can be
 * looked up by name. Value has one nullable slot per scalar type, plus list, map and map-entry
 * slots. The string in _Type, read and written through Kind, decides which slot SetValue fills,
 * which slot ToString and HasValue read, and whether Reset creates an empty list or map. Input
 * arrives as raw objects, strings or SettingVariablesType elements and is parsed into the slot for
 * the current kind, so Kind must be set before SetValue runs. Variables wraps Variable items with
 * lookups by name or kind, conversions to and from the serialized variable types, and COM-facing
 * members that forward to the base collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Workflow.JbpmXml;

namespace ObteTo.Gdm.Workflow.API
{
    /*****************************/
    /********** Value ************/
    /*****************************/     
    #region Value

    /// <summary>
    ///     A typed value held by a workflow variable or used in conditional expressions.
    /// </summary>
    [Serializable, DataContract]
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    [GuidAttribute("85EAA467-F1CF-4EE7-978B-24F29E835123")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Value))]
    public class Value : IEntity<Value>, IReadOnlyEntity<Value>, ICloneable<Value>, ICopyable<Value>, IReplicable, _Value
    {
        #region Public XML/JSON Methods
        /* ------------------------------------------------------------- */
        /* Methods                                        Value          */
        /*                                  Public XML/JSON Methods      */
        /* ------------------------------------------------------------- */
        
		public virtual string ToXml()
		{
			// Kind is marked XmlIgnore, so in XML the kind travels only through the Type string.
			return BaseGlobals.ConvertToXml<Value>(this);
		}

		public virtual void FromXml(string xml)
		{
			// Deserializes into a temporary instance and copies its fields in, so existing
			// references to this object stay valid; Tag is not among the copied fields and keeps
			// its current value.
			CopyFrom(BaseGlobals.ConvertFromXml<Value>(xml));
		}

		public virtual string ToJson()
		{
			return BaseGlobals.ConvertToJson<Value>(this);
        }

		public virtual void FromJson(string json)
		{
			// Uses the same copy-in approach as FromXml, but for JSON text.
			CopyFrom(BaseGlobals.ConvertFromJson<Value>(json));
		}
		#endregion

		#region Clone/Copy Methods
		/* ------------------------------------------------------------------ */
		/* Methods                                                    Value   */
		/*                                               Clone/Copy Methods   */
		/* ------------------------------------------------------------------ */

		/// <summary>
		///		Creates a new object that is a copy of the current instance.
		/// </summary>
		/// <returns>A new object that is a copy of this instance.</returns>
		public Value Clone()
		{
			// The parameterless constructor leaves every slot empty and Type null, so all state in
			// the clone comes from CopyTo.
			Value entity = new Value();

			CopyTo(entity);

			return entity;
		}

		public virtual void CopyFrom(Value value)
		{
			// Scalars and strings are copied by assignment, while the nested Value and Values
			// members are replaced by their Clone results instead of being shared. A null source
			// throws at this first read.
			_Type = value.Type;
			_NullValue = value.NullValue;
			_IntegerValue = value.IntegerValue;
			_FloatValue = value.FloatValue;
			_ShortValue = value.ShortValue;
			_ByteValue = value.ByteValue;
			_DateValue = value.DateValue;
			_StringValue = value.StringValue;
			_LongValue = value.LongValue;
			_BooleanValue = value.BooleanValue;
			_DoubleValue = value.DoubleValue;
			_ExpressionValue = value.ExpressionValue;
			_MapEntryKey = value.MapEntryKey?.Clone();
			_MapEntryValue = value.MapEntryValue?.Clone();
			_ListValues = value.ListValues?.Clone();
			_MapEntries = value.MapEntries?.Clone();            
        }

		public virtual void CopyTo(Value value)
		{
			// Reverses the direction of CopyFrom: the target pulls every field from this instance.
			value.CopyFrom(this);
		}
		#endregion

		#region Public (Data-Bound) Properties
		/* ------------------------------------------------------------ */
		/* Properties                                          Value    */
		/*                                     Data-Bound Properties    */
		/* ------------------------------------------------------------ */

		/// <summary>
		/// The name of the type if the value on this instance is not a plain type, such 
		/// as Class or mapentry. This allows the values to be persisted more accurately.
		/// </summary>
		[XmlElement(IsNullable = true)]
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public string Type
		{
			// Writing Type directly also changes Kind, because Kind is computed from this string
			// on every read.
			get{ return _Type; }
			set { _Type = value; }
		}

		/// <summary>
        /// A flag indictating whether the value stored on this instance should be treated
        /// as a NULL value.
        /// </summary>
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public bool NullValue
		{
			// HasValue checks this flag first, so true reports no value even when a slot is
			// filled; SetValue clears it for any non-null input.
			get{ return _NullValue; }
			set { _NullValue = value; }
		}
		
		/// <summary>
		///     An Integer value held on this instnace.
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public int? IntegerValue
		{
			get { return _IntegerValue; }
            set { _IntegerValue = value; }
		}
		
		/// <summary>
		///     A Float value held on this instance.
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public float? FloatValue
		{
			get { return _FloatValue; }
            set { _FloatValue = value; }            
		}
		
		/// <summary>
		///     A Short value held on this instance.
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public short? ShortValue
		{
			get { return _ShortValue; }
            set { _ShortValue = value; }            
		}
		
		/// <summary>
		///     A Byte value held on this instance.
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public byte? ByteValue
		{
			get { return _ByteValue; }
            set { _ByteValue = value; }            
		}
		
		/// <summary>
		///     A Date value held on this instance.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Transfer)]
		public DateTime? DateValue
		{
			// The date is stored in local form: the setter converts through
			// CoreGlobals.GetLocalDateTime, and the getter converts back through
			// GetSerializableDateTime on each read.
			get { return _DateValue.HasValue ? CoreGlobals.GetSerializableDateTime(_DateValue.Value) : null; }
            set { _DateValue = value.HasValue ? CoreGlobals.GetLocalDateTime(value.Value) : null; }            
		}
		
		/// <summary>
		///     A Boolean value held on this instance.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Transfer)]
		public bool? BooleanValue
		{
			get { return _BooleanValue; }
            set { _BooleanValue = value; }            
		}
		
		/// <summary>
		///     A String value held on this instance.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Transfer)]
		public string StringValue
		{
			get { return _StringValue; }
            set { _StringValue = value; }            
		}
		
		/// <summary>
		///     A Long value held on this instance.
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public long? LongValue
		{
			get { return _LongValue; }
            set { _LongValue = value; }            
		}
		
		/// <summary>
		///     A Double value held on this instance.
		/// </summary>
		[DataMember, GdmElement(GdmElementFlags.Transfer)]
		public double? DoubleValue
		{
			get { return _DoubleValue; }
            set { _DoubleValue = value; }            
		}
		
		/// <summary>
		///     An expression value held on this instance.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Transfer)]
		public string ExpressionValue
		{
			get { return _ExpressionValue; }
            set { _ExpressionValue = value; }            
		}
		
		/// <summary>
		///     The list value held on this instance.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Copy)]
		public Values ListValues
		{
			// Returns the stored collection itself, so callers that modify it modify this value.
			get { return _ListValues; }
            set { _ListValues = value; }            
		}

		/// <summary>
		///     Retrieves the Map entries on this instance's map object.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Copy)]
		public Values MapEntries
		{
			// Each entry is itself a Value whose MapEntryKey and MapEntryValue hold one pair;
			// SetMap and SetValue build entries in this shape.
			get { return _MapEntries; }
            set { _MapEntries = value; }            
		}
		
		/// <summary>
		///     Retrieves the Map value from this instance.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Copy)]
		public Value MapEntryKey
		{
			get { return _MapEntryKey; }
			set { _MapEntryKey = value; }
		}

		/// <summary>
		///     Retrieves the Map value from this instance.
		/// </summary>
		[DataMember, XmlElement(IsNullable = true), GdmElement(GdmElementFlags.Copy)]
		public Value MapEntryValue
		{
            get { return _MapEntryValue; }
            set { _MapEntryValue = value; }            
		}
		#endregion


		#region Public (Specific Data-Type) Properties
		/* ------------------------------------------------------------ */
		/* Properties                                          Value    */
		/*                               Specific Data-Type Properties  */
		/* ------------------------------------------------------------ */

		/// <summary>
		///     Gets the data-type of the value that this variable holds.
		/// </summary>
		[XmlIgnore, GdmElement(GdmElementFlags.Compare)]
		public ValueKind Kind
		{
			// Kind has no field of its own. Reads map _Type through GwfGlobals.GetValueKind, and
			// writes replace _Type with the string GwfGlobals.SetValueType produces.
			get { return GwfGlobals.GetValueKind(_Type); }
			set { _Type = GwfGlobals.SetValueType(value); }
		}
		#endregion

		#region Public Methods
		/* ----------------------------------------------------------- */
		/* Methods                                              Value  */
		/*                                              Public Methods */
		/* ----------------------------------------------------------- */
		public bool CanAssign(Variable variable)
		{
			// Reduces the variable to its Kind, so the variable must be non-null.
			return CanAssign(variable.Kind);
		}

		public bool CanAssign(Value value)
		{
			return CanAssign(value.Kind);
		}

		public bool CanAssign(ValueKind kind)
		{
			// Compatibility is decided by GwfGlobals.CanAssign, with this value's kind as the
			// first argument and the other side's kind as the second.
			return GwfGlobals.CanAssign(Kind, kind);
		}

		public override string ToString()
		{
			switch (Kind)
			{
				// Formats only the slot that matches Kind. An empty nullable slot formats as an
				// empty string, and numbers and dates use the current culture.
				case ValueKind.String: return _StringValue ?? string.Empty;
				case ValueKind.Int: return _IntegerValue.ToString();
				case ValueKind.Byte: return _ByteValue.ToString();
				case ValueKind.Long: return _LongValue.ToString();
				case ValueKind.Short: return _ShortValue.ToString();
				case ValueKind.Float: return _FloatValue.ToString();
				case ValueKind.Double: return _DoubleValue.ToString();
				case ValueKind.Boolean: return _BooleanValue.ToString();
				case ValueKind.Date: return _DateValue.ToString();
				// Collections report a count instead of their items: three list items give "3
				// values", and a null or empty list gives "Empty".
				case ValueKind.List: return (_ListValues == null || _ListValues.Count == 0) ? "Empty" : _ListValues.Count + " values";
				case ValueKind.Map: return (_MapEntries == null || _MapEntries.Count == 0) ? "Empty" : _MapEntries.Count + " values";
				// Expression and any kind not listed above fall back to the expression text.
				default: return _ExpressionValue ?? string.Empty;
			}
		}

		public void SetMap(Value value)
		{
			// Nothing happens unless the argument is a map-kind value that carries a key. Its
			// MapEntryValue may be null, in which case the two-argument overload does nothing.
			if (value.Kind == ValueKind.Map && value.MapEntryKey != null)
			{
				SetMap(value.MapEntryKey, value.MapEntryValue);
			}
		}

		public void SetMap(Value key, Value value)
		{
			if (key != null && value != null)
			{
				// Only the StringValue of key and value is used, so a key or value of another kind
				// contributes null.
				SetMap(key.StringValue, value.StringValue);
			}
		}

		public void SetMap(string key, string value)
		{
			// The map is created on first use.
			if (_MapEntries == null)
			{
				_MapEntries = new Values();
			}

			// The lookup is ordinal and case-insensitive and reads MapEntryKey without a null
			// check, so every existing entry must carry a key. For example, with an entry
			// Color=red, SetMap("COLOR", "blue") replaces the value with blue and keeps the stored
			// key Color.
			Value rc = _MapEntries.FirstOrDefault(vl => string.Compare(vl.MapEntryKey.StringValue, key, StringComparison.OrdinalIgnoreCase) == 0);

			if (rc != null)
			{
				// The existing entry stays in place and only its value is replaced, so entry order
				// is unchanged.
				rc.MapEntryValue = new Value(value);
			}
			else
			{
				// New entries are appended in the same key/value shape that the lookup above
				// expects.
				_MapEntries.Add(new Value(ValueKind.Map) { MapEntryKey = new Value(key), MapEntryValue = new Value(value) });
			}
		}
		#endregion


		#region Public (Utility) Properties
		/* ------------------------------------------------------------ */
		/* Properties                                          Value    */
		/*                                        Utility Properties    */
		/* ------------------------------------------------------------ */

		[XmlIgnore]
		public object Tag
		{
			// Holds caller-owned data; it is not serialized to XML, and neither CopyFrom nor Reset
			// touches it.
			get { return _Tag; }
			set { _Tag = value; }
		}

		[XmlIgnore]
		public bool HasMapEntryKey
		{
			get { return (_MapEntryKey != null); }
		}

		[XmlIgnore]
		public bool HasMapEntryValue
		{
			get { return (_MapEntryValue != null); }
		}

		/// <summary>
		/// Unlike HasMapEntryKey, the collection flags need at least one item, so the empty
		/// collection that Reset creates counts as absent.
		/// </summary>
		[XmlIgnore]
		public bool HasListValues
		{
			get { return (_ListValues != null && _ListValues.Count > 0); }
		}

		[XmlIgnore]
		public bool HasMapEntries
		{
			get { return (_MapEntries != null && _MapEntries.Count > 0); }
		}
		
		[XmlIgnore]
		public bool HasValue
		{
			get 
			{
                // An explicit null flag wins over any filled slot.
                if (_NullValue)
                    return false;

                switch (Kind)
				{
					// A string needs at least one character, so an empty string counts as no
					// value, while a numeric zero still counts as a value.
					case ValueKind.String: return !string.IsNullOrEmpty(_StringValue);
					case ValueKind.Int: return _IntegerValue.HasValue;
					case ValueKind.Byte: return _ByteValue.HasValue;
					case ValueKind.Long: return _LongValue.HasValue;
					case ValueKind.Short: return _ShortValue.HasValue;
					case ValueKind.Float: return _FloatValue.HasValue;
					case ValueKind.Double: return _DoubleValue.HasValue;
					case ValueKind.Boolean: return _BooleanValue.HasValue;
					case ValueKind.Date: return _DateValue.HasValue;
					case ValueKind.List: return _ListValues != null && _ListValues.Count > 0;
					case ValueKind.Map: return _MapEntries != null && _MapEntries.Count > 0;
					case ValueKind.Expression: return !string.IsNullOrEmpty(_ExpressionValue);
					// An unrecognised kind reports no value.
					default: return false;
				}
			}
		}
		
        public void SetValue(ValueKind kind, object value)
		{
			// Kind is set before the value is stored because SetValue(object) and Reset both
			// choose their slot from the current Kind.
			Kind = kind;
			SetValue(value);
        }

		public void SetValue(string type, object value)
		{
			// Works like the kind overload, but the kind is given as the raw Type string.
			Type = type;
			SetValue(value);			
		}

		public void SetValue(object value)
		{
			// Every slot is cleared first, so a value that fails to parse leaves the instance
			// empty instead of holding an older value.
			Reset();

			// A null input stops after the reset and leaves NullValue as it was.
			if (value == null)
				return;

			if (value is SettingVariablesType)
			{
				SettingVariablesType vr = (SettingVariablesType)value;

				// An expression on the element takes precedence and switches the kind to
				// Expression.
				if (vr.ExpressionValue != null)
				{
					Kind = ValueKind.Expression;
					_ExpressionValue = vr.ExpressionValue.Value;
				}
				else
				{
					// Otherwise the element field that matches the current kind is read; if that
					// field is missing, the slot stays null.
					switch (Kind)
					{
						case ValueKind.Int:
							{
								if (vr.IntegerValue != null)
								{
									_IntegerValue = vr.IntegerValue.Value;
								}
							}
							break;

						case ValueKind.Byte:
							{
								if (vr.ByteValue != null)
								{
									_ByteValue = vr.ByteValue.Value;
								}
							}
							break;

						case ValueKind.Long:
							{
								if (vr.LongValue != null)
								{
									_LongValue = vr.LongValue.Value;
								}
							}
							break;

						case ValueKind.Short:
							{
								if (vr.ShortValue != null)
								{
									_ShortValue = vr.ShortValue.Value;
								}
							}
							break;

						case ValueKind.Float:
							{
								if (vr.FloatValue != null)
								{
									_FloatValue = vr.FloatValue.Value;
								}
							}
							break;

						case ValueKind.Double:
							{
								if (vr.DoubleValue != null)
								{
									_DoubleValue = vr.DoubleValue.Value;
								}
							}
							break;

						case ValueKind.Boolean:
							{
								if (vr.BooleanValue != null)
								{
									_BooleanValue = vr.BooleanValue.Value;
								}
							}
							break;

						case ValueKind.Date:
						case ValueKind.List:
						case ValueKind.Map:
							{
								// Date, list and map kinds are rebuilt through the element's
								// Variable conversion, and CopyFrom overwrites every field here,
								// Type included, with that variable's default value.
								this.CopyFrom(vr.ToVariable().DefaultValue);
							}
							break;

						default:
							{
								// Any other kind, including Expression and String, becomes String
								// and takes the element's string field.
								Kind = ValueKind.String;
								if (vr.StringValue != null)
								{
									_StringValue = vr.StringValue.Value;
								}
							}
							break;
					}
				}
			}
			else
			{
				bool vl;
                int vi;
                byte vb;
                long vr;
                short vs;
                float vf;
                double vd;
                DateTime dt;

                // Each kind first accepts its exact CLR type and otherwise parses
                // value.ToString(); a failed parse leaves the slot null. For example, for Int the
                // value 42 is stored directly, 42L formats as "42" and parses to 42, and "abc"
                // leaves IntegerValue null.
                switch (Kind)
                {
					case ValueKind.String:
                        {
                            _StringValue = value.ToString();
                        }
                        break;

					case ValueKind.Int:
						{
                            if(value is int)
                            {
                                _IntegerValue = (int)value;
                            }
							else if (int.TryParse(value.ToString(), out vi))
							{
								_IntegerValue = vi;
							}
						}
						break;

					case ValueKind.Byte:
						{
                            if (value is byte)
                            {
                                _ByteValue = (byte)value;
                            }
                            else if (byte.TryParse(value.ToString(), out vb))
                            {
                                _ByteValue = vb;
                            }
                        }
						break;

					case ValueKind.Long:
						{
                            if (value is long)
                            {
                                _LongValue = (long)value;
                            }
                            else if (long.TryParse(value.ToString(), out vr))
                            {
                                _LongValue = vr;
                            }
                        }
						break;

					case ValueKind.Short:
						{
                            if (value is short)
                            {
                                _ShortValue = (short)value;
                            }
                            else if (short.TryParse(value.ToString(), out vs))
                            {
                                _ShortValue = vs;
                            }
                        }
						break;

					// Parsing of float, double and DateTime text follows the current culture, so
					// text such as "1,5" can give different results on different machines.
					case ValueKind.Float:
						{
                            if (value is float)
                            {
                                _FloatValue = (float)value;
                            }
                            else if (float.TryParse(value.ToString(), out vf))
                            {
                                _FloatValue = vf;
                            }
                        }
						break;

					case ValueKind.Double:
						{
                            if (value is double)
                            {
                                _DoubleValue = (double)value;
                            }
                            else if (double.TryParse(value.ToString(), out vd))
                            {
                                _DoubleValue = vd;
                            }
                        }
						break;

					case ValueKind.Boolean:
						{
							// Booleans are only parsed from text. bool.ToString gives True or
							// False, which parse back, but text such as 1 or yes leaves the slot
							// null.
							if (bool.TryParse(value.ToString(), out vl))
							{
								_BooleanValue = vl;
							}
						}
						break;

					case ValueKind.Date:
                        {
                            if(value is DateTime)
                            {
                                _DateValue = (DateTime)value;
                            }
                            else if(DateTime.TryParse(value.ToString(), out dt))
                            {
                                _DateValue = dt;
                            }
                        }
						break;

					case ValueKind.List:
						{
                            // A non-empty Values is cloned, while an empty one keeps the empty
                            // list that Reset created.
                            if(value is Values && ((Values)value).Count > 0)
                            {
                                _ListValues = ((Values)value).Clone();
                            }
                            else if(value is string)
                            {
                                if(_ListValues == null)
                                {
                                    _ListValues = new Values();
                                }

                                // Each non-empty line becomes a String item appended after any
                                // existing items. For example, "a\r\n\r\nb" gives two items, a and
                                // b.
                                foreach (string str in ((string)value).Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    _ListValues.Add(new Value(str));
                                }
                            }
                            else if(ExpressionValue != null)
                            {
								Kind = ValueKind.Expression;
								_ExpressionValue = value.ToString();
                            }
                        }
						break;

					case ValueKind.Map:
						{
                            if (value is Values && ((Values)value).Count > 0)
                            {
                                _MapEntries = ((Values)value).Clone();
                            }
                            else if (value is string)
                            {
                                if (_MapEntries == null)
                                {
                                    _MapEntries = new Values();
                                }

                                // Each line is one entry, split on tabs with empty pieces dropped:
                                // the first piece is the key and the second, if present, the
                                // value. For example, "x\t1\ny" gives x=1 and y with an empty
                                // value. A line made only of tabs leaves no pieces and fails at
                                // values[0]. Duplicate keys are appended rather than merged as
                                // SetMap would do.
                                foreach (string str in ((string)value).Split(new string[] { "\r\n", "\r", "\n" }, StringSplitOptions.RemoveEmptyEntries))
                                {
                                    string[] values = str.Split(new string[] { "\t" }, StringSplitOptions.RemoveEmptyEntries);

                                    _MapEntries.Add(new Value(ValueKind.Map)
                                    {
                                        MapEntryKey = new Value(values[0]),
                                        MapEntryValue = new Value(values.Length > 1 ? values[1] : string.Empty)
                                    });
                                }
                            }
                            else if (ExpressionValue != null)
                            {
                                Kind = ValueKind.Expression;
                                _ExpressionValue = value.ToString();
                            }
                        }
						break;
					case ValueKind.Expression:
                        {
							// Expression text is stored as given, without parsing.
							_ExpressionValue = value.ToString();
                        }
						break;
                    default:
                        {
							// Unknown kinds fall back to String.
							Kind = ValueKind.String;
							_StringValue = value.ToString();
                        }
                        break;
                }

            }

            // Any non-null input clears the null flag, even when parsing failed and the slot
            // stayed empty.
            _NullValue = false;
        }

		public void Reset()
		{
			_IntegerValue = null;
			_FloatValue = null;
			_ShortValue = null;
			_ByteValue = null;
			_DateValue = null;
			_StringValue = null;
			_LongValue = null;
			_BooleanValue = null;
			_DoubleValue = null;
			_ExpressionValue = null;

			_MapEntryKey = null;
			_MapEntryValue = null;

			// Type, NullValue and Tag survive the reset. List and Map kinds get a fresh empty
			// collection so later appends have a target; other kinds get null.
			_ListValues = Kind == ValueKind.List ? new Values() : null;
			_MapEntries = Kind == ValueKind.Map ? new Values() : null;
		}
		#endregion

		#region Constructors
		/* ----------------------------------------------------------- */
		/* Methods                                              Value  */
		/*                                               Constructors  */
		/* ----------------------------------------------------------- */
		public Value(int? value) : this(ValueKind.Int)
		{
			// The typed constructors chain through Value(ValueKind), which sets the kind and
			// resets the slots, so the field assigned here is the only slot filled. A null
			// argument gives a value of that kind with no value.
			_IntegerValue = value;
		}

		public Value(string value) : this(ValueKind.String)
		{
			_StringValue = value;
		}

		public Value(double? value) : this(ValueKind.Double)
		{
			_DoubleValue = value;
		}

		public Value(DateTime? value) : this(ValueKind.Date)
		{
			_DateValue = value;
		}

		public Value(bool? value) : this(ValueKind.Boolean)
		{
			_BooleanValue = value;
		}

		public Value(long? value) : this(ValueKind.Long)
		{
			_LongValue = value;
		}

		public Value(short? value) : this(ValueKind.Short)
		{
			_ShortValue = value;
		}

		public Value(float? value) : this(ValueKind.Float)
		{
			_FloatValue = value;
		}

		public Value(byte? value) : this(ValueKind.Byte)
		{
			_ByteValue = value;
		}

		public Value(MapEntry entry) : this(ValueKind.Map)
		{
			// This overwrites the Type string that the Map kind wrote through the constructor
			// chain.
			_Type = "mapentry";

			// Both sides of the entry are read through StringValue.Value, so the entry, its key
			// and value, and their string fields must all be non-null.
			_MapEntryKey = new Value(entry.Key.StringValue.Value);
			_MapEntryValue = new Value(entry.Value.StringValue.Value);
		}

		public Value(ValueKind kind) : this(kind, null)
		{
			// The two-argument constructor has already set the kind and reset the slots; this body
			// repeats both steps with the same null value.
			Kind = kind;
			SetValue(kind, null);
		}

		public Value(ValueKind kind, object value)
		{
			Kind = kind;
			// The value is parsed as in SetValue(ValueKind, object), so a string passed with a
			// numeric kind is parsed into that number.
			SetValue(kind, value);
        }

		/// <summary>
		/// Leaves Type null and every slot empty; Clone starts from this state.
		/// </summary>
		public Value()
		{ }
        #endregion

        #region Private Value Members
        /* ------------------------------------------------------------ */
        /* Fields                                               Value   */
		/*                                          Private Members     */
        /* ------------------------------------------------------------ */
		private string _Type;
		private bool _NullValue;
		private int? _IntegerValue;
		private float? _FloatValue;
		private short? _ShortValue;
		private byte? _ByteValue;
		private DateTime? _DateValue;
		private string _StringValue;
		private long? _LongValue;
		private bool? _BooleanValue;
		private double? _DoubleValue;
		private string _ExpressionValue;

		/// <summary>
		/// Used by values that stand for a single map entry, such as the items in _MapEntries.
		/// </summary>
		private Value _MapEntryKey;
		private Value _MapEntryValue;

		/// <summary>
		/// List items and map entries are kept in separate collections, and Kind decides which one
		/// is used.
		/// </summary>
		private Values _ListValues;
		private Values _MapEntries;

		private object _Tag;
        #endregion
    }
    #endregion


	/*****************************/
	/********* Variables *********/
	/*****************************/     
	#region Variables

	/// <summary>
	///     Implements a custom strongly typed enumerable classes that contains "Variable" objects.
	///     Here's a list of the helper methods which comes with every "DgCustomBaseCollection" class:
	///         <li> Method void Add(Variable value);          </li>
	///         <li> Method void AddRange(Variables collection);   </li>
	///         <li> Method void Insert(int index, Variable value);</li>
	///         <li> Method Variables GetRange(int index, int count);   </li>
	///         <li> Method void InsertRange(int index, Variables collection);   </li>
	///         <li> Method bool Contains(Variable value);    </li>
	///         <li> Method bool Exists(System.Predicate<Variable> match); </li>
	///         <li> Method void Remove(Variable value);   </li>
	///         <li> Method void RemoveAt(int index);   </li>
	///         <li> Method void RemoveRange(int index, int count);   </li>
	///         <li> Method int Count   </li>
	///         <li> Method Variable FirstOrDefault(System.Predicate<Variable> match);   </li>
	///         <li> Method Variable[] ToArray();   </li>
	/// </summary>
	[Serializable]
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    [GuidAttribute("85EAA467-F1CF-4EE7-978B-24F29E835124")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Variables))]
	public class Variables : Entities<Variables, Variable>, _Variables
	{
		#region Classic Implementation (GUI Blackbox 2.0)
		/// This section of the code contains the public methods used by the Classic ASP
		/// engine. We need to define ActiveX/COM methods for use within the ASP engine, not
		/// because it was the only option, but because it was the fastest option available
		/// at the time. Internally we duplicate all the COM methods with their correctly
		/// named methods, so that this code will provide no collision with them. This is
		/// sloppy, but it helps distinguish the difference between external-facing and 
        /// internal-only methods (which in turn makes it easier to test).
		#region Explicit Interface for COM/ActiveX
		/* ------------------------------------------------------------- */
		/* Interface                                      Variables      */
		/*                                              Implementation   */
		/*                                                   _Variables  */
		/* ------------------------------------------------------------- */
		IEnumerator _Variables.GetEnumerator()
		{
			// The COM-facing members forward to the base collection without extra logic.
			return base.GetEnumerator();
		}

		void _Variables.FromArray(ref Variable[] variables)
		{
			base.FromArray(variables);
		}

		void _Variables.AddRange(Variables variables)
		{
			base.AddRange(variables);
		}

		void _Variables.InsertRange(int index, Variables variables)
		{
			base.InsertRange(index, variables);
		}

		Variables _Variables.GetRange(int index, int count)
		{
			// Wraps the base range in a new Variables so that COM callers get the collection type.
			return new Variables(base.GetRange(index, count));
		}
		#endregion

		#region Overridden IComparer Method

		/* ------------------------------------------------------------- */
		/* Method                                          Variables     */
		/*                                          IComparer Override   */
		/* ------------------------------------------------------------- */
		protected override int Compare(Variable x, Variable y)
		{
			// SortBy is read, but every setting sorts by name using an ordinal, case-insensitive
			// comparison.
			switch (base.SortBy)
			{
				default:
					return string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
			}
		}
		#endregion

		#region Public Methods
		/* ------------------------------------------------------------- */
		/* Method                                          Variables     */
		/*                                                Public Methods */
		/* ------------------------------------------------------------- */

		public Variable Find(string name)
		{
			// Searches by name with the default case-insensitive comparison and returns null when
			// nothing matches.
			return Find(name, FindByMethod.Name);
		}

		public override Variable Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
		{
			switch (findBy)
			{
				case FindByMethod.Name:
					{
						// string.Compare with a bool argument compares using the current culture.
						// The first match in collection order is returned, so duplicate names
						// resolve to the earliest one.
						return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);
					}
				case FindByMethod.Code: // the value kind (Base has no Kind member)
					{
						// The expression is converted, so a ValueKind, a number or a numeric
						// string.
						return this.FirstOrDefault(p => p.Kind == (ValueKind)Convert.ToInt32(expression));
					}
			}

			// Any other search mode is retried as Code when the expression looks numeric and as
			// Name otherwise. For example, "3" with another mode becomes a Code search for kind 3.
			return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Code : FindByMethod.Name, excludeId, ignoreCase);
		}

		public List<SettingVariablesType> ToInputs()
		{
			// Each variable is converted through the SettingVariablesType constructor into a new
			// list, and the collection itself is left unchanged.
			return this.Select(vr => new SettingVariablesType(vr)).ToList();
		}

		public List<SettingVariablesType> ToOutputs()
		{
			// Uses the same per-variable conversion as ToInputs.
			return this.Select(vr => new SettingVariablesType(vr)).ToList();
		}

		public bool SetValue(string name, object value)
		{
			// Returns false when no variable has this name; otherwise the variable's own SetValue
			// does the parsing.
			Variable v = Find(name);

			if (v == null)
				return false;

			v.SetValue(value);

			return true;
		}

		public Variable this[string name]
		{
			// Returns null for an unknown name instead of throwing.
			get { return Find(name); }
		}

		public void Remove(string name)
		{
			Remove(Find(name));
		}

		public bool Contains(string name)
		{
			// Uses the same case-insensitive name match as Find.
			return (Find(name) != null);
		}
		#endregion

		#region Constructors
		/// <summary>
		/// Starts with room for 30 variables.
		/// </summary>
		public Variables() : base(30)
		{ }

		public Variables(int capacity) : base(capacity)
		{ }

		public Variables(IEnumerable<Variable> variables) : base(variables)
		{ }

		/// <summary>
		/// Each source item becomes a Variable through the matching Variable constructor, in source
		/// order.
		/// </summary>
		public Variables(List<NamedType> variables) : base(variables.Select(p => new Variable(p)))
		{ }

		public Variables(List<VariablesType> variables) : base(variables.Select(p => new Variable(p)))
		{ }

		public Variables(List<SettingVariablesType> variables) : base(variables.Select(p => new Variable(p)))
		{ }
		#endregion

		#region ComVisible Explicit Methods
		/*****************************************************************/
		/*                     [Com-Visible] Directly Implemented Methods  */
		/*****************************************************************/

		#region Explicit Methods "_Variables"
		/* ------------------------------------------------------------- */
		/* Method                                          Variables     */
		/*                                       "_Variables" Methods    */
		/* ------------------------------------------------------------- */
		Variable[] _Variables.ToArray()
		{
			return base.ToArray();
		}

		bool _Variables.Swap(int fromIndex, int toIndex)
		{
			return base.Swap(fromIndex, toIndex);
		}

		void _Variables.RemoveRange(int index, int count)
		{
			base.RemoveRange(index, count);
		}

		void _Variables.Reverse()
		{
			base.Reverse();
		}

		void _Variables.ReverseRange(int index, int count)
		{
			base.ReverseRange(index, count);
		}

		void _Variables.Remove(Variable variable)
		{
			base.Remove(variable);
		}
		#endregion

		#region Explicit Properties
		int _Variables.Capacity
		{
			get { return base.Capacity; }
			set { base.Capacity = value; }
		}
		#endregion
		#endregion
		#endregion
	}
	#endregion
}

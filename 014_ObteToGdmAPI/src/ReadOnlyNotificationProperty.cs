using System;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Class <c>ReadOnlyNotificationProperty</c> 
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlyNotificationProperty : IReadOnlyEntity<ReadOnlyNotificationProperty>, 
        ICloneable<ReadOnlyNotificationProperty>, IReadOnlyPropertyItem
    {
        /// <summary>
        /// The instance ID
        /// </summary>
        private readonly int _Id;

        /// <summary>
        /// The instance name
        /// </summary>
        private readonly string _Name;

        /// <summary>
        /// The instance type
        /// </summary>
        private readonly int _TypeId;

        /// <summary>
        /// The instance value
        /// </summary>
        private readonly string _Value;

        #region "--- Public Methods ---"

        /// <summary>
        /// Method <c>AsProperty</c>.
        /// Converts this read-only notification property to an equivalent notification property.
        /// </summary>
        /// <returns>A notification property</returns>
        public NotificationProperty AsProperty()
        {
            // The editable form takes only name and value, so the ID and type ID of this instance
            // are not carried over.
            return new NotificationProperty(_Name, _Value);
        }

        /// <summary>
        /// Method <c>Clone</c>.
        /// Clones this read-only notification property.
        /// </summary>
        /// <returns>A clone of this read-only notification property</returns>
        public ReadOnlyNotificationProperty Clone()
        {
            // The clone copies the ID, name, type ID and value of this instance.
            return new ReadOnlyNotificationProperty(_Id, _Name, (BaseType)_TypeId, _Value);
        }

        #endregion // --- Public Methods ---

        #region "--- Public Properties ---"

        /// <summary>
        /// Gets the ID of this read-only notification property.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsCount)]
        public int Id
        {
            get
            {
                return _Id;
            }
        }

        /// <summary>
        /// Gets the name of this read-only notification property.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsCount)]
        public string Name
        {
            get
            {
                return _Name;
            }
        }

        /// <summary>
        /// Gets the type ID of this read-only notification property.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsCount)]
        public int TypeId
        {
            get
            {
                return _TypeId;
            }
        }

        /// <summary>
        /// Gets the value of this read-only notification property.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsCount)]
        public string Value
        {
            get
            {
                return _Value;
            }
        }

        /// <summary>
        /// Gets the type of this read-only notification property.
        /// </summary>
        [XmlIgnore]
        public BaseType Type
        {
            get
            {
                // A plain cast of the stored integer; a type ID with no matching BaseType member
                // still casts without error and yields an unnamed enum value.
                return (BaseType)_TypeId;
            }
        }

        /// <summary>
        /// Gets the value of this read-only notification property to double.
        /// </summary>
        public virtual double ValueAsDouble
        {
            get
            {
                // Parses the stored string on every read; nothing is cached, so repeated reads
                // repeat the conversion.
                return ToDouble();
            }
        }

        /// <summary>
        /// Gets the value of this read-only notification property to integer.
        /// </summary>
        public virtual int ValueAsInteger
        {
            get
            {
                // Parses the stored string on every read through ToInteger, which subclasses may
                // override.
                return ToInteger();
            }
        }

        /// <summary>
        /// Gets the value of this read-only notification property to Boolean.
        /// </summary>
        public virtual bool ValueAsBoolean
        {
            get
            {
                // Delegates to ToBoolean, so an override of ToBoolean also changes this property.
                return ToBoolean();
            }
        }

        /// <summary>
        /// Gets the value of this read-only notification property to date.
        /// </summary>
        public virtual DateTime ValueAsDateTime
        {
            get
            {
                // Delegates to ToDateTime, so an override of ToDateTime also changes this
                // property.
                return ToDateTime();
            }
        }

        #endregion // --- Public Properties ---

        #region "--- IReadOnlyEntity Methods ---"

        /// <summary>
        /// Method <c>FormatBoolean</c>.
        /// Returns the read-only notification property value as a formatted string
        /// according to a Boolean format.
        /// </summary>
        /// <param name="style">Values: 'l' - locally [TRUE/FALSE], 'y' - yes/no,
        /// 'o' - short, 'p' - long, 'x' - char ['T'/'F'],
        /// 'v' - valid/invalid, 'q' - qualified, default - c-boolean,
        /// '-' default
        /// </param>
        /// <returns>Formatted value of this property</returns>
        public virtual string FormatBoolean(string style = "")
        {
            // The value is parsed to Boolean first and then formatted, so the result depends on
            // how ParseBoolean reads the stored string.
            return CoreGlobals.FormatBoolean(ToBoolean(), style);
        }

        /// <summary>
        /// Method <c>FormatInteger</c>.
        /// Returns the read-only notification property value as a formatted string
        /// according to an integer format.
        /// </summary>
        /// <param name="style">Values:
        /// '$' – currency
        /// ',' – comma sep value
        /// '0' – integer
        /// '!' - additive curreny/value
        /// '-' default
        /// </param>
        /// <returns>Formatted value of this property</returns>
        public virtual string FormatInteger(string style = "")
        {
            // The value is parsed with the default culture before formatting; the style only
            // affects output, not parsing.
            return CoreGlobals.FormatInteger(ToInteger(), style);
        }

        /// <summary>
        /// Method <c>FormatDouble</c>.
        /// Returns the read-only notification property value as a formatted string
        /// according to a double format.
        /// </summary>
        /// <param name="style">
        /// Values:
        ///  '$' – currency
        ///  '0' – integer
        ///  value – fixed point
        ///  '%' – percent
        ///  '!' - additive curreny/value
        ///  '-' default
        /// </param>
        /// <returns>Formatted value of this property</returns>
        public virtual string FormatDouble(string style = "")
        {
            // Parsed with the default culture first, so a value written with another culture's
            // decimal separator may parse differently before being formatted.
            return CoreGlobals.FormatDouble(ToDouble(), style);
        }

        /// <summary>
        /// Method <c>FormatDateTime</c>.
        /// Returns the read-only notification property value as a formatted string
        /// according to a date-time format.
        /// </summary>
        /// <param name="style">
        /// Values:
        ///  '–' = default, 'n' = now, 'y' = yesterday, 't' = tomorrow,
        ///  'd' = dd-mmm-yyyy, '-' = default, 't' = dd-mmm-yyyy hh:mm:ss,
        ///  'g' = general, 's' = short, 'l' = long, 'u' = universal,
        ///  'f' = full, 0 = mm/dd/yyyy,  1 = dayname, 2 = mmmmmm dd, yyyy,
        ///  3 = hh:mm:ss, 4 = nn minutes, 5 = h:n:s hh:nn:ss, 6 = ss seconds,
        ///  7 = hh:mm:ss ampm, 8 = hh:mm ampm, 9 = hh:mm, 10 = h hours,
        ///  11 = nn minutes, 12 = ss seconds, 13 = dayname, 14 = dd-mmm-yyyy,
        ///  15 = mm/dd/yyyy hh:nn:ss
        /// </param>
        /// <returns>Formatted value of this property</returns>
        public virtual string FormatDateTime(string style = "")
        {
            // Parsed first, then formatted; the style string selects the output layout only.
            return CoreGlobals.FormatDateTime(ToDateTime(), style);
        }

        /// <summary>
        /// Method <c>FormatValue</c>.
        /// Returns the value of the read-only notification property as a formatted string 
        /// specified by type.
        /// </summary>
        /// <param name="type">The value type which the instance is to be formatted as</param>
        /// <param name="style">Values: '!' style based on notation | '-' default string value</param>
        /// <returns>The value of this read-only property formatted</returns>
        public virtual string FormatValue(BaseType type, string style = "")
        {
            // Unlike the other Format methods this passes the raw string and lets the caller
            // choose the type, ignoring the stored type ID.
            return BaseGlobals.FormatValue(_Value, type, style);
        }

        /// <summary>
        /// Method <c>IsEmpty</c>.
        /// Returns whether the value of this read-only notification property
        /// is empty (null or contains only whitespace).
        /// </summary>
        /// <returns>True if empty, otherwise false</returns>
        public virtual bool IsEmpty()
        {
            // Treats null, empty and whitespace-only alike, so a value of spaces counts as empty
            // even though it was stored.
            return string.IsNullOrWhiteSpace(_Value);
        }

        /// <summary>
        /// Method <c>ToInteger</c>.
        /// Returns a converted value of this read-only notification property to integer.
        /// </summary>
        /// <returns>Converted value as integer</returns>
        public virtual int ToInteger()
        {
            // Parsing uses the shared default culture, not the current thread culture.
            return CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Method <c>ToDouble</c>.
        /// Returns a converted value of this read-only notification property to double.
        /// </summary>
        /// <returns>Converted value as double</returns>
        public virtual double ToDouble()
        {
            // Parsing uses the shared default culture, so the same string yields the same number
            // on every machine setting.
            return CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture);
        }

        /// <summary>
        /// Method <c>ToBoolean</c>.
        /// Returns a converted value of this read-only notification property to Boolean.
        /// </summary>
        /// <returns>Converted value as Boolean</returns>
        public virtual bool ToBoolean()
        {
            // No culture is passed; the outcome for unrecognised text is decided by ParseBoolean.
            return CoreGlobals.ParseBoolean(_Value);
        }

        /// <summary>
        /// Method <c>ToDateTime</c>.
        /// Returns a converted value of this read-only notification property to date.
        /// </summary>
        /// <returns>Converted value as date</returns>
        public virtual DateTime ToDateTime()
        {
            // No culture is passed here, unlike the numeric conversions.
            return CoreGlobals.ParseDateTime(_Value);
        }

        #endregion // --- IReadOnlyEntity Methods ---

        #region "--- Constructors ---"

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with a zero ID, a zero type and no value.
        /// </summary>
        public ReadOnlyNotificationProperty()
        {
            // Name and value stay null in this constructor; only ID and type are set explicitly.
            _Id = 0;
            _TypeId = 0;
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with name.
        /// </summary>
        /// <param name="name">The name</param>
        public ReadOnlyNotificationProperty(string name)
            : this()
        {
            // The value stays null, so IsEmpty returns true for a property built this way.
            _Name = name;
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with ID, name and type.
        /// </summary>
        /// <param name="id">The ID</param>
        /// <param name="name">The name</param>
        /// <param name="type">The type</param>
        public ReadOnlyNotificationProperty(int id, string name, BaseType type)
        {
            _Id = id;
            _Name = name;
            // The value is left null; callers that need a value use the overloads that also take
            // one.
            _TypeId = (int)type;
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with ID, name and value.
        /// </summary>
        /// <param name="id">The ID</param>
        /// <param name="name">The name</param>
        /// <param name="value">The value</param>
        public ReadOnlyNotificationProperty(int id, string name, object value)
            : this(id, name, PropertyItem.GetBaseType(value))
        {
            // The type is inferred from the runtime type of the value before the value is turned
            // into a string, so both come from the same object.
            _Value = PropertyItem.ParseToString(value);
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with ID and value.
        /// The name is set to an empty string.
        /// </summary>
        /// <param name="id">The ID</param>
        /// <param name="value">The value</param>
        public ReadOnlyNotificationProperty(int id, object value)
            : this(id, string.Empty, value)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with ID and value.
        /// </summary>
        /// <param name="id">The ID</param>
        /// <param name="type">The type</param>
        /// <param name="value">The value</param>
        public ReadOnlyNotificationProperty(int id, BaseType type, object value)
            : this(id, string.Empty, type)
        {
            // The explicit type is kept even if it disagrees with the runtime type of the value.
            _Value = PropertyItem.ParseToString(value);
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with ID, name and value.
        /// </summary>
        /// <param name="id">The ID</param>
        /// <param name="name">The name</param>
        /// <param name="type">The type</param>
        /// <param name="value">The value</param>
        public ReadOnlyNotificationProperty(int id, string name, BaseType type, object value)
            : this(id, name, type)
        {
            // The stored string comes from the value, while the type ID comes from the argument;
            // the two are not checked against each other.
            _Value = PropertyItem.ParseToString(value);
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with name and value.
        /// The ID is set to zero (0).
        /// </summary>
        /// <param name="name">The name</param>
        /// <param name="value">The value</param>
        public ReadOnlyNotificationProperty(string name, object value)
            : this(0, name, value)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with name and type.
        /// The ID is set to zero (0) and the value to null.
        /// </summary>
        /// <param name="name">The name</param>
        /// <param name="type">The type</param>
        public ReadOnlyNotificationProperty(string name, BaseType type)
            : this(0, name, type, null)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property with name, type and value.
        /// The ID is set to zero (0).
        /// </summary>
        /// <param name="name">The name</param>
        /// <param name="type">The type</param>
        /// <param name="value">The value</param>
        public ReadOnlyNotificationProperty(string name, BaseType type, object value)
            : this(0, name, type, value)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotificationProperty</c>.
        /// Constructs a new read-only notification property by copying another one.
        /// </summary>
        /// <param name="item">The read-only property item to be copied</param>
        public ReadOnlyNotificationProperty(IReadOnlyPropertyItem item)
            : this(item.Id, item.Name, item.Type, item.Value)
        {
        }

        #endregion // --- Constructors ---
    }
}

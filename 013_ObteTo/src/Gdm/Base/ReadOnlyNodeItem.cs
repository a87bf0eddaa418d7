using System;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base;

/// <summary>
/// Represents a read-only node item that contains immutable properties and supports hierarchical node relationships.
/// </summary>
[ComVisible(false)]
public class ReadOnlyNodeItem : IReadOnlyEntity<ReadOnlyNodeItem>, ICloneable<ReadOnlyNodeItem>, IReadOnlyPropertyItem
{
    /// <summary>
    /// The field initializer runs for every constructor, so every node starts with an empty child
    /// list; only the two copy constructors replace it.
    /// </summary>
    private readonly ReadOnlyNodeItems _ChildItems = new();

    private readonly int _Id;

    private readonly string _Name;

    private readonly int _TypeId;

    private readonly string _Value;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    public ReadOnlyNodeItem()
    {
        // Id and type start at zero here; name and value stay null when only this constructor
        // runs.
        _Id = 0;
        _TypeId = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="name">
    ///  The name.
    /// </param>
    public ReadOnlyNodeItem(string name) : this()
    {
        // Only the name is set; Value remains null, so IsEmpty is true and the number and date
        // conversions receive null.
        _Name = name;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="id">
    /// The unique identifier.
    /// </param>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="type">
    /// The base type.
    /// </param>
    public ReadOnlyNodeItem(int id, string name, BaseType type)
    {
        // This constructor does not chain to the parameterless one and sets no value, so Value
        // stays null until a chaining constructor assigns it.
        _Id = id;
        _Name = name;
        // The enum is stored as its integer so TypeId can be exposed as a plain column; Type casts
        // it back.
        _TypeId = (int) type;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="id">
    /// The unique identifier.
    /// </param>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="value">
    /// The value. If the value is null, the value will be converted to an empty string.
    /// </param>
    /// <remarks>
    /// All values are converted to their string representations.
    /// </remarks>
    public ReadOnlyNodeItem(int id, string name, object value) : this(id, name, PropertyItem.GetBaseType(value))
    {
        // The type is derived from the value before it is turned into text, so the stored TypeId
        // reflects the original object and not the string.
        _Value = PropertyItem.ParseToString(value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="id">
    /// The unique identifier.
    /// </param>
    /// <param name="value">
    /// The value. If the value is null, the value will be converted to an empty string.
    /// </param>
    /// <remarks>
    /// All values are converted to their string representations.
    /// </remarks>
    public ReadOnlyNodeItem(int id, object value) : this(id, string.Empty, value)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="id">
    /// The unique identifier.
    /// </param>
    /// <param name="type">
    /// The base type.
    /// </param>
    /// <param name="value">
    /// The value. If the value is null, the value will be converted to an empty string.
    /// </param>
    /// <remarks>
    /// All values are converted to their string representations.
    /// </remarks>
    public ReadOnlyNodeItem(int id, BaseType type, object value) : this(id, string.Empty, type)
    {
        // The name is set to an empty string by the chained constructor, while the type comes from
        // the caller rather than from the value.
        _Value = PropertyItem.ParseToString(value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="id">
    /// The unique identifier.
    /// </param>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="type">
    /// The base type.
    /// </param>
    /// <param name="value">
    /// The value. If the value is null, the value will be converted to an empty string.
    /// </param>
    /// <remarks>
    /// All values are converted to their string representations.
    /// </remarks>
    public ReadOnlyNodeItem(int id, string name, BaseType type, object value) : this(id, name, type)
    {
        // The type is taken as given and not checked against the value, so a text value can carry
        // a numeric type.
        _Value = PropertyItem.ParseToString(value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="value">
    /// The value. If the value is null, the value will be converted to an empty string.
    /// </param>
    /// <remarks>
    /// All values are converted to their string representations.
    /// </remarks>
    public ReadOnlyNodeItem(string name, object value) : this(0, name, value)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="type">
    /// The base type.
    /// </param>
    public ReadOnlyNodeItem(string name, BaseType type) : this(0, name, type, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class.
    /// </summary>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="type">
    /// The base type.
    /// </param>
    /// <param name="value">
    /// The value. If the value is null, the value will be converted to an empty string.
    /// </param>
    /// <remarks>
    /// All values are converted to their string representations.
    /// </remarks>
    public ReadOnlyNodeItem(string name, BaseType type, object value) : this(0, name, type, value)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class as a copy of an existing <see cref="IReadOnlyPropertyItem"/> object.
    /// </summary>
    /// <param name="item">
    /// The existing <see cref="IReadOnlyPropertyItem"/> object.
    /// </param>
    public ReadOnlyNodeItem(IReadOnlyPropertyItem item) : this(item.Id, item.Name, item.Type, item.Value)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class as a copy of an existing <see cref="NodeItem"/>.
    /// </summary>
    /// <param name="item">
    /// The existing <see cref="NodeItem"/> object.
    /// </param>
    public ReadOnlyNodeItem(NodeItem item) : this(item.Id, item.Name, item.Type, item.Value)
    {
        // Only a source node that reports children has its child list converted with AsReadOnly;
        // otherwise the copy gets its own empty list, so ChildItems is never null after this
        // constructor.
        _ChildItems = item.HasChildren ? item.ChildItems.AsReadOnly() : new ReadOnlyNodeItems();
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyNodeItem"/> class as a copy of an existing <see cref="ReadOnlyNodeItem"/>.
    /// </summary>
    /// <param name="item">
    /// The existing <see cref="ReadOnlyNodeItem"/> object.
    /// </param>
    public ReadOnlyNodeItem(ReadOnlyNodeItem item) : this(item.Id, item.Name, item.Type, item.Value)
    {
        // The child list of the source is shared by reference, not copied, so a clone and its
        // source hold the same ReadOnlyNodeItems instance; a childless source gets a fresh empty
        // list instead.
        _ChildItems = item.HasChildren ? item.ChildItems : new ReadOnlyNodeItems();
    }

    /// <summary>
    /// Creates a new read-only node item.
    /// </summary>
    /// <returns><see cref="ReadOnlyNodeItem"/>.</returns>
    public ReadOnlyNodeItem Clone() => new(this);

    #region IElementAsProperty Members

    /// <summary>
    /// Id, name, type id and value are all marked as column and transform elements; children below
    /// are marked for transform only.
    /// </summary>
    [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
    public int Id => _Id;

    [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
    public string Name => _Name;

    [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
    public int TypeId => _TypeId;

    [GdmElement(GdmElementFlags.Column | GdmElementFlags.Transform)]
    public string Value => _Value;

    #endregion

    #region IGdmTransform Members

    /// <summary>
    /// Child items take part in transforms but are not a column.
    /// </summary>
    [GdmElement(GdmElementFlags.Transform)]
    public ReadOnlyNodeItems ChildItems => _ChildItems;

    #endregion

    #region IGdmPropertyItem Fields

    /// <summary>
    /// Gets the type of the value in this element.
    /// </summary>
    [XmlIgnore]
    public BaseType Type => (BaseType) _TypeId;

    #endregion

    /// <summary>
    /// Gets a value indicating whether this node has children.
    /// </summary>
    [XmlIgnore]
    public bool HasChildren => _ChildItems is not null && _ChildItems.Count > 0;

    #region IReadOnlyBasePropertyItem Support

    /// <summary>
    /// Formats and returns the Boolean representation of the current <see cref="Value"/>.
    /// </summary>
    /// <param name="style">
    /// Optional. A Boolean style specification (default is "").
    /// </param>
    /// <returns>
    /// The Boolean representation of <see cref="Value"/> as a string.
    /// </returns>
    public virtual string FormatBoolean(string style = "")
    {
        // The value is parsed first and then formatted.
        return CoreGlobals.FormatBoolean(ToBoolean(), style);
    }

    /// <summary>
    /// Formats and returns the Date representation of the current <see cref="Value"/>.
    /// </summary>
    /// <param name="style">
    /// Optional. A Date style specification (default is "").
    /// </param>
    /// <returns>
    /// The Date representation of <see cref="Value"/> as a string.
    /// </returns>
    public virtual string FormatDateTime(string style = "")
    {
        // Formatting depends on ToDateTime, so it fails or falls back exactly as that conversion
        // does.
        return CoreGlobals.FormatDateTime(ToDateTime(), style);
    }

    /// <summary>
    /// Formats and returns the Floating-point representation of the current <see cref="Value"/>.
    /// </summary>
    /// <param name="style">
    /// Optional. A floating-point style specification (default is "").
    /// </param>
    /// <returns>
    /// The floating-point representation of <see cref="Value"/> as a string.
    /// </returns>
    public virtual string FormatDouble(string style = "")
    {
        return CoreGlobals.FormatDouble(ToDouble(), style);
    }

    /// <summary>
    /// Formats and returns the Integer representation of the current <see cref="Value"/>.
    /// </summary>
    /// <param name="style">
    /// Optional. An integral style specification (default is "").
    /// </param>
    /// <returns>
    /// The integral representation of <see cref="Value"/> as a string.
    /// </returns>
    public virtual string FormatInteger(string style = "")
    {
        return CoreGlobals.FormatInteger(ToInteger(), style);
    }

    /// <summary>
    /// Formats and returns the string representation of the current <see cref="Value"/>.
    /// </summary>
    /// <param name="type">
    /// The <see cref="BaseType"/> of conversion to perform.
    /// </param>
    /// <param name="style">
    /// Optional. A string style specification (default is "").
    /// </param>
    /// <returns>
    /// The string representation of <see cref="Value"/> as a string.
    /// </returns>
    public virtual string FormatValue(BaseType type, string style = "")
    {
        // This is the only formatter that passes the raw text on instead of converting it first
        // here.
        return BaseGlobals.FormatValue(_Value, type, style);
    }

    /// <summary>
    /// Indicates if the current <see cref="Value"/> is empty.
    /// </summary>
    /// <returns>
    /// A value indicating whether the <see cref="Value"/> is empty
    /// (i.e., <see cref="string.IsNullOrEmpty"/> is <b>true</b> OR when all characters in the
    /// <see cref="Value"/> after removal of leading and trailing whitespace is an empty string
    /// (or those characters are <b>null</b>) <b>true</b>; otherwise, <b>false</b>.
    /// </returns>
    public virtual bool IsEmpty()
    {
        // Whitespace-only values count as empty because the value is trimmed before the check, so
        // "   " reports true.
        return string.IsNullOrEmpty(Strings.Trim(_Value));
    }

    /// <summary>
    /// Converts the current <see cref="Value"/> to an <see cref="int"/>.
    /// </summary>
    /// <returns>
    /// An integer that represents the result of conversion.
    /// </returns>
    public virtual int ToInteger()
    {
        // Parsing uses the shared default culture, not the current thread culture, so the same
        // text gives the same number on every machine.
        return CoreGlobals.ParseInteger(_Value, CoreGlobals.DefaultCulture);
    }

    /// <summary>
    /// Converts the current <see cref="Value"/> to a <see cref="double"/>.
    /// </summary>
    /// <returns>
    /// A double-precision floating point that represents the result of conversion.
    /// </returns>
    public virtual double ToDouble()
    {
        // The same default culture applies, so the decimal separator expected here is fixed
        // regardless of the user's settings.
        return CoreGlobals.ParseDouble(_Value, CoreGlobals.DefaultCulture);
    }

    /// <summary>
    /// Converts the current <see cref="Value"/> to a <see cref="bool"/>.
    /// </summary>
    /// <returns>
    /// A Boolean representation of value.
    /// </returns>
    public virtual bool ToBoolean()
    {
         // This goes through the shared parser, as the property item does, so "1" and "0" read
         // as flags and an empty or null value yields false.
         return CoreGlobals.ParseBoolean(_Value);
    }

    /// <summary>
    /// Converts the current <see cref="Value"/> to a <see cref="DateTime"/>.
    /// </summary>
    /// <returns>
    /// A value that represents the result of conversion.
    /// </returns>
    public virtual DateTime ToDateTime()
    {
        // No culture is passed here, unlike the integer and double conversions.
        return CoreGlobals.ParseDateTime(_Value);
    }

    /// <summary>
    /// Gets the current <see cref="Value"/> as a <see cref="double"/>.
    /// </summary>
    /// <returns>
    /// A double-precision floating point that represents the result of conversion.
    /// </returns>
    public virtual double ValueAsDouble => ToDouble();

    /// <summary>
    /// Gets the current <see cref="Value"/> as an <see cref="int"/>.
    /// </summary>
    /// <returns>
    /// An integer that represents the result of conversion.
    /// </returns>
    public virtual int ValueAsInteger => ToInteger();

    /// <summary>
    /// Gets the current <see cref="Value"/> as a <see cref="bool"/>.
    /// </summary>
    /// <returns>
    /// A Boolean representation of value.
    /// </returns>
    public virtual bool ValueAsBoolean => ToBoolean();

    /// <summary>
    /// Gets the current <see cref="Value"/> as a <see cref="DateTime"/>.
    /// </summary>
    /// <returns>
    /// A value that represents the result of conversion.
    /// </returns>
    public virtual DateTime ValueAsDateTime => ToDateTime();

    #endregion
}

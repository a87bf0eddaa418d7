using System;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.Base;

/// <summary>
/// Represents a read-only property item that contains immutable properties.
/// </summary>
[ComVisible(false)]
public class ReadOnlyPropertyItem : IReadOnlyEntity<ReadOnlyPropertyItem>, ICloneable<ReadOnlyPropertyItem>, IReadOnlyPropertyItem
{
    private readonly int _Id;

    private readonly string _Name;

    private readonly int _TypeId;

    private readonly string _Value;

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
    /// </summary>
    public ReadOnlyPropertyItem()
    {
        // Id and type default to zero; name and value stay null unless a chaining constructor sets
        // them.
        _Id = 0;
        _TypeId = 0;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
    /// </summary>
    /// <param name="name">
    ///  The name.
    /// </param>
    public ReadOnlyPropertyItem(string name) : this()
    {
        // Only the name is assigned, so Value is null for items built this way.
        _Name = name;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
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
    public ReadOnlyPropertyItem(int id, string name, BaseType type)
    {
        // Value is not set by this constructor; only the constructors that chain to it and assign
        // a value fill it.
        _Id = id;
        _Name = name;
        // Storing the enum as an integer lets TypeId serve as a plain column while Type casts it
        // back.
        _TypeId = (int) type;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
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
    public ReadOnlyPropertyItem(int id, string name, object value) : this(id, name, PropertyItem.GetBaseType(value))
    {
        // The type is computed from the original object before it is converted to its string form.
        _Value = PropertyItem.ParseToString(value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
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
    public ReadOnlyPropertyItem(int id, object value) : this(id, string.Empty, value)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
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
    public ReadOnlyPropertyItem(int id, BaseType type, object value) : this(id, string.Empty, type)
    {
        // The name becomes an empty string through the chained constructor and the type is taken
        // from the caller.
        _Value = PropertyItem.ParseToString(value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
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
    public ReadOnlyPropertyItem(int id, string name, BaseType type, object value) : this(id, name, type)
    {
        // The given type is stored as is and is not compared with the value's own type.
        _Value = PropertyItem.ParseToString(value);
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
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
    public ReadOnlyPropertyItem(string name, object value) : this(0, name, value)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
    /// </summary>
    /// <param name="name">
    /// The name.
    /// </param>
    /// <param name="type">
    /// The base type.
    /// </param>
    public ReadOnlyPropertyItem(string name, BaseType type) : this(0, name, type, null)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class.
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
    public ReadOnlyPropertyItem(string name, BaseType type, object value) : this(0, name, type, value)
    {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="ReadOnlyPropertyItem"/> class as a copy of an existing <see cref="IReadOnlyPropertyItem"/> object.
    /// </summary>
    /// <param name="item">
    /// The existing <see cref="IReadOnlyPropertyItem"/> object.
    /// </param>
    public ReadOnlyPropertyItem(IReadOnlyPropertyItem item) : this(item.Id, item.Name, item.Type, item.Value)
    {
    }

    /// <summary>
    /// Creates a new read-only property item.
    /// </summary>
    /// <returns><see cref="ReadOnlyPropertyItem"/>.</returns>
    public ReadOnlyPropertyItem Clone() => new((IReadOnlyPropertyItem) this);

    #region IElementAsProperty Members

    /// <summary>
    /// All four of these members are marked as both column and transform elements.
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

    #region IGdmPropertyItem Fields

    /// <summary>
    /// Gets the type of the value in this element.
    /// </summary>
    public BaseType Type => (BaseType) _TypeId;

    #endregion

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
        // The value is converted before formatting, so text that cannot be read as a Boolean is
        // handled by ToBoolean, not here.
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
        // The raw stored text is handed on together with the requested type, which may differ from
        // the item's own Type.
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
        // Null, empty and whitespace-only values all count as empty, so "  " returns true.
        return string.IsNullOrWhiteSpace(_Value);
    }

    /// <summary>
    /// Converts the current <see cref="Value"/> to an <see cref="int"/>.
    /// </summary>
    /// <returns>
    /// An integer that represents the result of conversion.
    /// </returns>
    public virtual int ToInteger()
    {
        // The shared default culture is used so results do not depend on the thread culture.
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
        // The fixed default culture decides which decimal separator the value must use.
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
        // This goes through the shared parser, as the node item does.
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

using System;
using System.Windows.Forms;
using ObteTo.Gdm.Core;
#pragma warning disable IDE1006

namespace ObteTo.Gdm.Dialogs;

/// <summary>
/// Defines the <see cref="DateTimeCriteria" />.
/// </summary>
public struct DateTimeCriteria
{

	#region Local Variables
	/// <summary>
	/// Defines the _StartValue.
	/// </summary>
	private DateTime _StartValue;

	/// <summary>
	/// Defines the _EndValue.
	/// </summary>
	private DateTime _EndValue;

	/// <summary>
	/// Defines the _MinValue.
	/// </summary>
	private DateTime _MinValue;

	/// <summary>
	/// Defines the _MaxValue.
	/// </summary>
	private DateTime _MaxValue;

	/// <summary>
	/// Defines the _Optional.
	/// </summary>
	private bool _Optional;

	/// <summary>
	/// Defines the _Format.
	/// </summary>
	private string _Format;

	/// <summary>
	/// Defines the _Blocks.
	/// </summary>
	private int _Blocks;
	#endregion

	#region Properties
	/// <summary>
	/// Gets or sets the Value.
	/// </summary>
	public DateTime Value
	{
		// Value is an alias for StartValue in single-value use. Setting it does not change
		// EndValue.
		get => StartValue;
		set => StartValue = value;
	}

	/// <summary>
	/// Gets or sets the StartValue.
	/// </summary>
	public DateTime StartValue
	{
		get { return _StartValue; }
		set { _StartValue = value; }
	}

	/// <summary>
	/// Gets or sets the EndValue.
	/// </summary>
	public DateTime EndValue
	{
		get { return _EndValue; }
		set { _EndValue = value; }
	}

	/// <summary>
	/// Gets or sets the MinValue.
	/// </summary>
	public DateTime MinValue
	{
		get { return _MinValue; }
		set { _MinValue = value; }
	}

	/// <summary>
	/// Gets or sets the MaxValue.
	/// </summary>
	public DateTime MaxValue
	{
		get { return _MaxValue; }
		set { _MaxValue = value; }
	}

	/// <summary>
	/// Gets or sets the Optional.
	/// </summary>
	public bool Optional
	{
		get { return _Optional; }
		set { _Optional = value; }
	}

	/// <summary>
	/// Gets or sets the Format.
	/// </summary>
	public string Format
	{
		get { return _Format; }
		set { _Format = value; }
	}

	/// <summary>
	/// Gets or sets the Blocks.
	/// </summary>
	public int Blocks
	{
		get { return _Blocks; }
		set { _Blocks = value; }
	}
	#endregion

	/// <summary>
	/// The ResetValue.
	/// </summary>
	public void ResetValue()
	{
		// Only the range is cleared; the limits, format and blocks are kept.
		_StartValue = default;
		_EndValue = default;
	}

	/// <summary>
	/// The Reset.
	/// </summary>
	public void Reset()
	{
		ResetValue();
		_MinValue = default;
		_MaxValue = default;
		// Blocks resets to 1, not 0, matching the lower bound that Validate enforces.
		_Blocks = 1;
		_Format = null;
		_Optional = false;
	}

	/// <summary>
	/// The Validate.
	/// </summary>
	public void Validate()
	{
		// Limits are applied only when present. A missing MinValue or MaxValue leaves that side
		// unclamped.
		if (!_MinValue.IsMissing())
		{
			if (_StartValue < _MinValue)
			{
				_StartValue = _MinValue;
			}
			if (_EndValue < _MinValue)
			{
				_EndValue = _MinValue;
			}
		}
		if (!_MaxValue.IsMissing())
		{
			if (_StartValue > _MaxValue)
			{
				_StartValue = _MaxValue;
			}
			if (_EndValue > _MaxValue)
			{
				_EndValue = _MaxValue;
			}
		}
		// After clamping, the ends are swapped if reversed, so Start <= End always holds on exit.
		// For example, Start = 10 and End = 3 become 3 and 10.
		if (_StartValue > _EndValue)
		{
			DateTime d = _EndValue;
			_EndValue = _StartValue;
			_StartValue = d;
		}
		// Constructors that take a format pass 0 blocks, and this raises any value below 1 back to
		// 1.
		if (_Blocks < 1)
		{
			_Blocks = 1;
		}
	}

	/// <summary>
	/// Gets the Empty.
	/// </summary>
	public static DateTimeCriteria Empty => new();

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	public DateTimeCriteria(object startValue) : this(startValue, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	public DateTimeCriteria(object startValue, string format) : this(startValue, default, default, format)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	/// <param name="optional">The optional<see cref="bool"/>.</param>
	public DateTimeCriteria(object startValue, string format, bool optional) : this(startValue, default, default, format, optional)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="DateTime"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="DateTime"/>.</param>
	/// <param name="blocks">The blocks<see cref="int"/>.</param>
	public DateTimeCriteria(object startValue, DateTime minValue, DateTime maxValue, int blocks) : this(startValue, startValue, minValue, maxValue, blocks, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="DateTime"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="DateTime"/>.</param>
	/// <param name="blocks">The blocks<see cref="int"/>.</param>
	/// <param name="optional">The optional<see cref="bool"/>.</param>
	public DateTimeCriteria(object startValue, DateTime minValue, DateTime maxValue, int blocks, bool optional) : this(startValue, startValue, minValue, maxValue, blocks, null, optional)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="DateTime"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="DateTime"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	public DateTimeCriteria(object startValue, DateTime minValue, DateTime maxValue, string format) : this(startValue, startValue, minValue, maxValue, 0, format)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="DateTime"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="DateTime"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	/// <param name="optional">The optional<see cref="bool"/>.</param>
	public DateTimeCriteria(object startValue, DateTime minValue, DateTime maxValue, string format, bool optional) : this(startValue, startValue, minValue, maxValue, 0, format, optional)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	public DateTimeCriteria(object startValue, object endValue) : this(startValue, endValue, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="optional">The optional<see cref="bool"/>.</param>
	public DateTimeCriteria(object startValue, object endValue, bool optional) : this(startValue, endValue, null, optional)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	public DateTimeCriteria(object startValue, object endValue, string format) : this(startValue, endValue, default, default, 0, format)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	/// <param name="optional">The optional<see cref="bool"/>.</param>
	public DateTimeCriteria(object startValue, object endValue, string format, bool optional) : this(startValue, endValue, default, default, 0, format, optional)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="blocks">The blocks<see cref="int"/>.</param>
	public DateTimeCriteria(object startValue, object endValue, int blocks) : this(startValue, endValue, default, default, blocks, null)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="blocks">The blocks<see cref="int"/>.</param>
	/// <param name="optional">The optional<see cref="bool"/>.</param>
	public DateTimeCriteria(object startValue, object endValue, int blocks, bool optional) : this(startValue, endValue, default, default, blocks, null, optional)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="DateTime"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="DateTime"/>.</param>
	/// <param name="blocks">The blocks<see cref="int"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	public DateTimeCriteria(object startValue, object endValue, DateTime minValue, DateTime maxValue, int blocks, string format) : this(startValue, endValue, minValue, maxValue, blocks, format, false)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="DateTimeCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="DateTime"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="DateTime"/>.</param>
	/// <param name="blocks">The blocks<see cref="int"/>.</param>
	/// <param name="format">The format<see cref="string"/>.</param>
	/// <param name="optional">The optional<see cref="bool"/>.</param>
	public DateTimeCriteria(object startValue, object endValue, DateTime minValue, DateTime maxValue, int blocks, string format, bool optional)
	{
		// A DateTime is used as given. Any other object is converted to a string and parsed,
		// including null.
		_StartValue = startValue is DateTime d ? d : CoreGlobals.ParseDateTime(Convert.ToString(startValue));
		_EndValue = endValue is DateTime e ? e : CoreGlobals.ParseDateTime(Convert.ToString(endValue));
		_MinValue = minValue;
		_MaxValue = maxValue;
		_Blocks = blocks;
		_Format = format;
		_Optional = optional;
	}
}

/// <summary>
/// Defines the <see cref="NumberCriteria" />.
/// </summary>
public struct NumberCriteria
{
	#region Local Variables
	/// <summary>
	/// Defines the _StartValue.
	/// </summary>
	private double _StartValue;

	/// <summary>
	/// Defines the _EndValue.
	/// </summary>
	private double _EndValue;

	/// <summary>
	/// Defines the _MinValue.
	/// </summary>
	private double _MinValue;

	/// <summary>
	/// Defines the _MaxValue.
	/// </summary>
	private double _MaxValue;

	/// <summary>
	/// Defines the _TextAlign.
	/// </summary>
	private HorizontalAlignment _TextAlign;

	/// <summary>
	/// Defines the _DecimalPlaces.
	/// </summary>
	private int _DecimalPlaces;

	/// <summary>
	/// Defines the _Type.
	/// </summary>
	private RangeCtlType _Type;

	/// <summary>
	/// Defines the _TickStyle.
	/// </summary>
	private TickStyle _TickStyle;

	/// <summary>
	/// Defines the _TickFrequency.
	/// </summary>
	private int _TickFrequency;

	/// <summary>
	/// Defines the _SmallChange.
	/// </summary>
	private int _SmallChange;

	/// <summary>
	/// Defines the _LargeChange.
	/// </summary>
	private int _LargeChange;
	#endregion
	#region Properties
	/// <summary>
	/// Gets or sets the Value.
	/// </summary>
	public double Value
	{
		get => StartValue;
		set => StartValue = value;
	}

	/// <summary>
	/// Gets or sets the StartValue.
	/// </summary>
	public double StartValue
	{
		get { return _StartValue; }
		set { _StartValue = value; }
	}

	/// <summary>
	/// Gets or sets the EndValue.
	/// </summary>
	public double EndValue
	{
		get { return _EndValue; }
		set { _EndValue = value; }
	}

	/// <summary>
	/// Gets or sets the MinValue.
	/// </summary>
	public double MinValue
	{
		get { return _MinValue; }
		set { _MinValue = value; }
	}

	/// <summary>
	/// Gets or sets the MaxValue.
	/// </summary>
	public double MaxValue
	{
		get { return _MaxValue; }
		set { _MaxValue = value; }
	}

	/// <summary>
	/// Gets or sets the TextAlign.
	/// </summary>
	public HorizontalAlignment TextAlign
	{
		get { return _TextAlign; }
		set { _TextAlign = value; }
	}

	/// <summary>
	/// Gets or sets the DecimalPlaces.
	/// </summary>
	public int DecimalPlaces
	{
		get { return _DecimalPlaces; }
		set { _DecimalPlaces = value; }
	}

	/// <summary>
	/// Gets or sets the Type.
	/// </summary>
	public RangeCtlType Type
	{
		get { return _Type; }
		set { _Type = value; }
	}

	/// <summary>
	/// Gets or sets the TickStyle.
	/// </summary>
	public TickStyle TickStyle
	{
		get { return _TickStyle; }
		set { _TickStyle = value; }
	}

	/// <summary>
	/// Gets or sets the TickFrequency.
	/// </summary>
	public int TickFrequency
	{
		get { return _TickFrequency; }
		set { _TickFrequency = value; }
	}

	/// <summary>
	/// Gets or sets the SmallChange.
	/// </summary>
	public int SmallChange
	{
		get { return _SmallChange; }
		set { _SmallChange = value; }
	}

	/// <summary>
	/// Gets or sets the LargeChange.
	/// </summary>
	public int LargeChange
	{
		get { return _LargeChange; }
		set { _LargeChange = value; }
	}
	#endregion
	/// <summary>
	/// The ResetValue.
	/// </summary>
	public void ResetValue()
	{
		// Values are cleared to 0. The limits use NaN instead, so that 0 stays a usable bound.
		_StartValue = 0.0;
		_EndValue = 0.0;
	}

	/// <summary>
	/// The Reset.
	/// </summary>
	public void Reset()
	{
		ResetValue();
		// NaN marks a limit as absent. The NaN-defaulting constructors rely on this for unbounded
		// ranges.
		_MinValue = double.NaN;
		_MaxValue = double.NaN;
	}

	/// <summary>
	/// The Validate.
	/// </summary>
	public void Validate()
	{
		// Clamping and ordering follow the same rules as DateTimeCriteria.Validate, except that
		// there is no blocks check.
		if (!_MinValue.IsMissing())
		{
			if (_StartValue < _MinValue)
			{
				_StartValue = _MinValue;
			}
			if (_EndValue < _MinValue)
			{
				_EndValue = _MinValue;
			}
		}
		if (!_MaxValue.IsMissing())
		{
			if (_StartValue > _MaxValue)
			{
				_StartValue = _MaxValue;
			}
			if (_EndValue > _MaxValue)
			{
				_EndValue = _MaxValue;
			}
		}
		// This swap ensures Start <= End on exit. For example, 8 and 2 become 2 and 8.
		if (_StartValue > _EndValue)
		{
			double d = _EndValue;
			_EndValue = _StartValue;
			_StartValue = d;
		}
	}

	/// <summary>
	/// Gets the Empty.
	/// </summary>
	public static NumberCriteria Empty => new();

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	public NumberCriteria(object startValue) : this(startValue, startValue)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="type">The type<see cref="RangeCtlType"/>.</param>
	public NumberCriteria(object startValue, RangeCtlType type) : this(startValue, double.NaN, double.NaN, type)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="double"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="double"/>.</param>
	public NumberCriteria(object startValue, double minValue, double maxValue) : this(startValue, startValue, minValue, maxValue, RangeCtlType.Spinner)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="double"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="double"/>.</param>
	/// <param name="type">The type<see cref="RangeCtlType"/>.</param>
	public NumberCriteria(object startValue, double minValue, double maxValue, RangeCtlType type) : this(startValue, startValue, minValue, maxValue, type)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	public NumberCriteria(object startValue, object endValue) : this(startValue, endValue, RangeCtlType.Spinner)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="type">The type<see cref="RangeCtlType"/>.</param>
	public NumberCriteria(object startValue, object endValue, RangeCtlType type) : this(startValue, endValue, double.NaN, double.NaN, type)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="double"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="double"/>.</param>
	public NumberCriteria(object startValue, object endValue, double minValue, double maxValue) : this(startValue, endValue, minValue, maxValue, RangeCtlType.Spinner)
	{
	}

	/// <summary>
	/// Initializes a new instance of the <see cref="NumberCriteria"/> struct.
	/// </summary>
	/// <param name="startValue">The startValue<see cref="object"/>.</param>
	/// <param name="endValue">The endValue<see cref="object"/>.</param>
	/// <param name="minValue">The minValue<see cref="double"/>.</param>
	/// <param name="maxValue">The maxValue<see cref="double"/>.</param>
	/// <param name="type">The type<see cref="RangeCtlType"/>.</param>
	public NumberCriteria(object startValue, object endValue, double minValue, double maxValue, RangeCtlType type)
	{
		// A boxed double is used directly. Anything else, such as an int or a string, is converted
		// to a string and parsed.
		_StartValue = startValue is double d ? d : CoreGlobals.ParseDouble(Convert.ToString(startValue));
		_EndValue = endValue is double d2 ? d2 : CoreGlobals.ParseDouble(Convert.ToString(endValue));
		_MinValue = minValue;
		_MaxValue = maxValue;
		_Type = type;
		_TextAlign = HorizontalAlignment.Left;
		_DecimalPlaces = 0;
		_TickStyle = TickStyle.BottomRight;
		_TickFrequency = 1;
		_SmallChange = 1;
		// These control defaults are set only in this constructor. Empty and the default struct
		// leave them at zero, so Reset does not restore them.
		_LargeChange = 5;
	}
}

/*
 * Holds a colour as four ink amounts, Cyan, Magenta, Yellow and Black, and converts it to and from
 * the other colour models by delegating to the static ColorSpace converters. The property setters
 * clamp each ink to 0..1, but every constructor writes the fields directly without clamping.
 * Conversion constructors pass the ColorSpace result through the copy constructor into the
 * four-double constructor. Because of this, a value built from a ColorSpace result keeps whatever
 * range that result had. Equality and hashing work on the exact stored doubles of all four inks.
 */
using System.Drawing;
using System.Diagnostics;
namespace Ixbetia.WinADL
{
	/// <summary>
	/// Debuggers step over the members of this struct rather than into them.
	/// </summary>
	[DebuggerStepThrough()]
	public struct CMYK
	{
		private double _Cyan;
		private double _Magenta;
		private double _Yellow;
		private double _Black;
		/// <summary>
		/// Every ink is zero, equal to default(CMYK).
		/// </summary>
		public static readonly CMYK Empty = new CMYK();
		public double Cyan
		{
			get
			{
				return _Cyan;
			}
			set
			{
				// The value is clamped before it is stored, so 1.5 becomes 1 and -0.2 becomes 0.
				// NaN fails both comparisons and is stored unchanged. Magenta, Yellow and Black
				// use the same rule.
				_Cyan = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double Magenta
		{
			get
			{
				return _Magenta;
			}
			set
			{
				_Magenta = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double Yellow
		{
			get
			{
				return _Yellow;
			}
			set
			{
				_Yellow = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double Black
		{
			get
			{
				return _Black;
			}
			set
			{
				_Black = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public static bool operator == (CMYK item1, CMYK item2)
		{
			// The getters return the stored fields unchanged, so this is exact double equality on
			// all four inks, and a NaN ink makes a value unequal to itself.
			return item1.Cyan == item2.Cyan && item1.Magenta == item2.Magenta && item1.Yellow == item2.Yellow && item1.Black == item2.Black;
		}
		public static bool operator != (CMYK item1, CMYK item2)
		{
			return item1.Cyan != item2.Cyan || item1.Magenta != item2.Magenta || item1.Yellow != item2.Yellow || item1.Black != item2.Black;
		}
		public override int GetHashCode()
		{
			// XOR of four hashes: Cyan=0.2, Black=0.7 and Cyan=0.7, Black=0.2 give the same hash
			// when Magenta and Yellow match.
			return Cyan.GetHashCode() ^ Magenta.GetHashCode() ^ Yellow.GetHashCode() ^ Black.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// Only another boxed CMYK can compare equal; any other type returns false before the
			// unboxing cast runs.
			if (obj == null || GetType() != obj.GetType())
				return false;
			return this == (CMYK)obj;
		}
		public Color ToColor()
		{
			return ColorSpace.CmykToColor(this);
		}
		public RGB ToRgb()
		{
			return ColorSpace.CmykToRgb(this);
		}
		public HSB ToHsb()
		{
			return ColorSpace.CmykToHsb(this);
		}
		public HSL ToHsl()
		{
			return ColorSpace.CmykToHsl(this);
		}
		public YUV ToYuv()
		{
			return ColorSpace.CmykToYuv(this);
		}
		public CIEXYZ ToXyz()
		{
			return ColorSpace.CmykToXyz(this);
		}
		public CIELab ToLab()
		{
			return ColorSpace.CmykToLab(this);
		}
		public string ToHex()
		{
			return ColorSpace.CmykToHex(this);
		}
		public int ToWin32()
		{
			return ColorSpace.CmykToWin32(this);
		}
		public int ToOle()
		{
			return ColorSpace.CmykToOle(this);
		}
		public string ToHtml()
		{
			return ColorSpace.CmykToHtml(this);
		}
		public static CMYK FromColor(Color color)
		{
			return ColorSpace.ColorToCmyk(color);
		}
		public static CMYK FromRgb(RGB rgb)
		{
			return ColorSpace.RgbToCmyk(rgb);
		}
		public static CMYK FromHsb(HSB hsb)
		{
			return ColorSpace.HsbToCmyk(hsb);
		}
		public static CMYK FromHsl(HSL hsl)
		{
			return ColorSpace.HslToCmyk(hsl);
		}
		public static CMYK FromYuv(YUV yuv)
		{
			return ColorSpace.YuvToCmyk(yuv);
		}
		public static CMYK FromXyz(CIEXYZ xyz)
		{
			return ColorSpace.XyzToCmyk(xyz);
		}
		public static CMYK FromLab(CIELab lab)
		{
			return ColorSpace.LabToCmyk(lab);
		}
		public static CMYK FromHex(string color)
		{
			return ColorSpace.HexToCmyk(color);
		}
		public static CMYK FromWin32(int color)
		{
			return ColorSpace.Win32ToCmyk(color);
		}
		public static CMYK FromOle(int color)
		{
			return ColorSpace.OleToCmyk(color);
		}
		public static CMYK FromHtml(string color)
		{
			return ColorSpace.HtmlToCmyk(color);
		}
		/// <summary>
		/// Conversion constructors hand the ColorSpace result to the copy constructor and then to
		/// the four-double constructor. None of these steps goes through the setters, so an ink
		/// outside 0..1 in that result is kept.
		/// </summary>
		public CMYK(Color color) : this(ColorSpace.ColorToCmyk(color)) {}
		public CMYK(RGB rgb) : this(ColorSpace.RgbToCmyk(rgb)) {}
		public CMYK(HSB hsb) : this(ColorSpace.HsbToCmyk(hsb)) {}
		public CMYK(HSL hsl) : this(ColorSpace.HslToCmyk(hsl)) {}
		public CMYK(YUV yuv) : this(ColorSpace.YuvToCmyk(yuv)) {}
		public CMYK(CIEXYZ xyz) : this(ColorSpace.XyzToCmyk(xyz)) {}
		public CMYK(CIELab lab) : this(ColorSpace.LabToCmyk(lab)) {}
		/// <summary>
		/// The string is parsed with HexToCmyk, as in FromHex, not with the Html converter.
		/// </summary>
		public CMYK(string color) : this(ColorSpace.HexToCmyk(color)) {}
		public CMYK(CMYK cmyk) : this(cmyk.Cyan, cmyk.Magenta, cmyk.Yellow, cmyk.Black) {}
		/// <summary>
		/// Fields are written directly, bypassing the setter clamps, so new CMYK(2, 0, 0, 0).Cyan
		/// reads 2 until Cyan is assigned again.
		/// </summary>
		public CMYK(double cyan, double magenta, double yellow, double black)
		{
			_Cyan = cyan;
			_Magenta = magenta;
			_Yellow = yellow;
			_Black = black;
		}
	}
}

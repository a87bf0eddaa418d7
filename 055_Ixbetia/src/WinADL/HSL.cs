/*
 * Holds a colour as hue, saturation and luminance and converts it to and from the other colour
 * models by delegating to the static ColorSpace converters. Hue is kept within 0..360, and
 * saturation and luminance within 0..1. These clamps apply both through the setters and in the
 * three-double constructor. Conversion constructors route each ColorSpace result through the copy
 * constructor into that clamping constructor, so every non-NaN value a constructor stores ends up
 * in range. Equality and hashing use the exact stored doubles.
 */
using System.Drawing;
using System.Diagnostics;
namespace Ixbetia.WinADL
{
	/// <summary>
	/// Debuggers step over the members of this struct rather than into them.
	/// </summary>
	[DebuggerStepThrough()]
	public struct HSL
	{
		private double _Hue;
		private double _Saturation;
		private double _Luminance;
		/// <summary>
		/// All three components are zero, equal to default(HSL).
		/// </summary>
		public static readonly HSL Empty = new HSL();
		public double Hue
		{
			get
			{
				return _Hue;
			}
			set
			{
				// The hue is clamped rather than wrapped, so 365 is stored as 360 and -15 as 0.
				// Hue 0 and hue 360 therefore remain distinct values that compare unequal.
				_Hue = value > 360 ? 360 : value < 0 ? 0 : value;
			}
		}
		public double Saturation
		{
			get
			{
				return _Saturation;
			}
			set
			{
				// 0..1 clamp: 1.4 is stored as 1 and -0.3 as 0. Luminance below follows the same
				// rule, and NaN is stored unchanged.
				_Saturation = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double Luminance
		{
			get
			{
				return _Luminance;
			}
			set
			{
				_Luminance = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public static bool operator ==(HSL left, HSL right)
		{
			// This uses exact double equality, so 0.5 and 0.5000001 differ and NaN never equals
			// itself.
			return left.Hue == right.Hue && left.Saturation == right.Saturation && left.Luminance == right.Luminance;
		}
		public static bool operator !=(HSL left, HSL right)
		{
			return left.Hue != right.Hue || left.Saturation != right.Saturation || left.Luminance != right.Luminance;
		}
		public override int GetHashCode()
		{
			// XOR of three hashes: Saturation=0.4, Luminance=0.6 hashes the same as
			// Saturation=0.6, Luminance=0.4 with equal Hue.
			return Hue.GetHashCode() ^ Saturation.GetHashCode() ^ Luminance.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// Values of any other type, including other colour structs, return false before the
			// unboxing cast runs.
			if (obj == null || GetType() != obj.GetType())
				return false;
			return this == (HSL)obj;
		}
		public Color ToColor()
		{
			return ColorSpace.HslToColor(this);
		}
		public RGB ToRgb()
		{
			return ColorSpace.HslToRgb(this);
		}
		public HSB ToHsb()
		{
			return ColorSpace.HslToHsb(this);
		}
		public CMYK ToCmyk()
		{
			return ColorSpace.HslToCmyk(this);
		}
		public YUV ToYuv()
		{
			return ColorSpace.HslToYuv(this);
		}
		public CIEXYZ ToXyz()
		{
			return ColorSpace.HslToXyz(this);
		}
		public CIELab ToLab()
		{
			return ColorSpace.HslToLab(this);
		}
		public string ToHex()
		{
			return ColorSpace.HslToHex(this);
		}
		public int ToWin32()
		{
			return ColorSpace.HslToWin32(this);
		}
		public int ToOle()
		{
			return ColorSpace.HslToOle(this);
		}
		public string ToHtml()
		{
			return ColorSpace.HslToHtml(this);
		}
		public static HSL FromColor(Color color)
		{
			return ColorSpace.ColorToHsl(color);
		}
		public static HSL FromRgb(RGB rgb)
		{
			return ColorSpace.RgbToHsl(rgb);
		}
		public static HSL FromHsb(HSB hsb)
		{
			return ColorSpace.HsbToHsl(hsb);
		}
		public static HSL FromCmyk(CMYK cmyk)
		{
			return ColorSpace.CmykToHsl(cmyk);
		}
		public static HSL FromYuv(YUV yuv)
		{
			return ColorSpace.YuvToHsl(yuv);
		}
		public static HSL FromXyz(CIEXYZ xyz)
		{
			return ColorSpace.XyzToHsl(xyz);
		}
		public static HSL FromLab(CIELab lab)
		{
			return ColorSpace.LabToHsl(lab);
		}
		public static HSL FromHex(string color)
		{
			return ColorSpace.HexToHsl(color);
		}
		public static HSL FromWin32(int color)
		{
			return ColorSpace.Win32ToHsl(color);
		}
		public static HSL FromOle(int color)
		{
			return ColorSpace.OleToHsl(color);
		}
		public static HSL FromHtml(string color)
		{
			return ColorSpace.HtmlToHsl(color);
		}
		/// <summary>
		/// Each conversion constructor passes the ColorSpace result through the copy constructor
		/// into the clamping constructor, which clamps the converter output once more.
		/// </summary>
		public HSL(Color color) : this(ColorSpace.ColorToHsl(color)) {}
		public HSL(RGB rgb) : this(ColorSpace.RgbToHsl(rgb)) {}
		public HSL(HSB hsb) : this(ColorSpace.HsbToHsl(hsb)) {}
		public HSL(CMYK cmyk) : this(ColorSpace.CmykToHsl(cmyk)) {}
		public HSL(YUV yuv) : this(ColorSpace.YuvToHsl(yuv)) {}
		public HSL(CIEXYZ xyz) : this(ColorSpace.XyzToHsl(xyz)) {}
		public HSL(CIELab lab) : this(ColorSpace.LabToHsl(lab)) {}
		/// <summary>
		/// The string is parsed with HexToHsl, as in FromHex, not the Html path.
		/// </summary>
		public HSL(string color) : this(ColorSpace.HexToHsl(color)) {}
		public HSL(HSL hsl) : this(hsl.Hue, hsl.Saturation, hsl.Luminance) {}
		/// <summary>
		/// Applies the setters' clamps, so new HSL(-20, 0.5, 3) holds 0, 0.5 and 1.
		/// </summary>
		public HSL(double hue, double saturation, double luminance)
		{
			_Hue = hue > 360 ? 360 : hue < 0 ? 0 : hue;
			_Saturation = saturation > 1 ? 1 : saturation < 0 ? 0 : saturation;
			_Luminance = luminance > 1 ? 1 : luminance < 0 ? 0 : luminance;
		}
	}
}

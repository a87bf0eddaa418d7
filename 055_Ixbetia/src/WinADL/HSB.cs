/*
 * Holds a colour as hue, saturation and brightness and converts it to and from the other colour
 * models through the static ColorSpace converters. Hue is clamped to 0..360, and saturation and
 * brightness to 0..1. These clamps apply both in the property setters and in the three-double
 * constructor, so stored values stay in range except for NaN, which passes the comparisons
 * unchanged. Conversion constructors pass the ColorSpace result through the copy constructor,
 * which clamps it again on its way into the fields. Equality and hashing compare the exact stored
 * doubles.
 */
using System.Drawing;
using System.Diagnostics;
namespace Ixbetia.WinADL
{
	/// <summary>
	/// Debuggers step over the members of this struct rather than into them.
	/// </summary>
	[DebuggerStepThrough()]
	public struct HSB
	{
		private double _Hue;
		private double _Saturation;
		private double _Brightness;
		/// <summary>
		/// Hue, saturation and brightness are all zero, equal to default(HSB).
		/// </summary>
		public static readonly HSB Empty = new HSB();
		public double Hue
		{
			get
			{
				return _Hue;
			}
			set
			{
				// Hue is clamped, not wrapped, so 370 becomes 360 rather than 10, and -30 becomes
				// 0 rather than 330. Hue 0 and hue 360 are stored as different numbers and compare
				// unequal.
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
				// Saturation 1.2 is stored as 1 and -0.1 as 0; Brightness below uses the same 0..1
				// rule.
				_Saturation = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double Brightness
		{
			get
			{
				return _Brightness;
			}
			set
			{
				_Brightness = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public static bool operator ==(HSB left, HSB right)
		{
			// Components are compared with exact double equality, so a NaN component makes a value
			// unequal to itself.
			return left.Hue == right.Hue && left.Saturation == right.Saturation && left.Brightness == right.Brightness;
		}
		public static bool operator !=(HSB left, HSB right)
		{
			return left.Hue != right.Hue || left.Saturation != right.Saturation || left.Brightness != right.Brightness;
		}
		public override int GetHashCode()
		{
			// XOR of the three hashes: Saturation=0.3, Brightness=0.8 and Saturation=0.8,
			// Brightness=0.3 collide when Hue matches.
			return Hue.GetHashCode() ^ Saturation.GetHashCode() ^ Brightness.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// A boxed value of any other type returns false before the unboxing cast runs.
			if (obj == null || GetType() != obj.GetType())
				return false;
			return this == (HSB)obj;
		}
		public Color ToColor()
		{
			return ColorSpace.HsbToColor(this);
		}
		public RGB ToRgb()
		{
			return ColorSpace.HsbToRgb(this);
		}
		public HSL ToHsl()
		{
			return ColorSpace.HsbToHsl(this);
		}
		public CMYK ToCmyk()
		{
			return ColorSpace.HsbToCmyk(this);
		}
		public YUV ToYuv()
		{
			return ColorSpace.HsbToYuv(this);
		}
		public CIEXYZ ToXyz()
		{
			return ColorSpace.HsbToXyz(this);
		}
		public CIELab ToLab()
		{
			return ColorSpace.HsbToLab(this);
		}
		public string ToHex()
		{
			return ColorSpace.HsbToHex(this);
		}
		public int ToWin32()
		{
			return ColorSpace.HsbToWin32(this);
		}
		public int ToOle()
		{
			return ColorSpace.HsbToOle(this);
		}
		public string ToHtml()
		{
			return ColorSpace.HsbToHtml(this);
		}
		public static HSB FromColor(Color color)
		{
			return ColorSpace.ColorToHsb(color);
		}
		public static HSB FromRgb(RGB rgb)
		{
			return ColorSpace.RgbToHsb(rgb);
		}
		public static HSB FromHsl(HSL hsl)
		{
			return ColorSpace.HslToHsb(hsl);
		}
		public static HSB FromCmyk(CMYK cmyk)
		{
			return ColorSpace.CmykToHsb(cmyk);
		}
		public static HSB FromYuv(YUV yuv)
		{
			return ColorSpace.YuvToHsb(yuv);
		}
		public static HSB FromXyz(CIEXYZ xyz)
		{
			return ColorSpace.XyzToHsb(xyz);
		}
		public static HSB FromLab(CIELab lab)
		{
			return ColorSpace.LabToHsb(lab);
		}
		public static HSB FromHex(string color)
		{
			return ColorSpace.HexToHsb(color);
		}
		public static HSB FromWin32(int color)
		{
			return ColorSpace.Win32ToHsb(color);
		}
		public static HSB FromOle(int color)
		{
			return ColorSpace.OleToHsb(color);
		}
		public static HSB FromHtml(string color)
		{
			return ColorSpace.HtmlToHsb(color);
		}
		/// <summary>
		/// Each conversion constructor sends the ColorSpace result through the copy constructor
		/// into the clamping constructor, so out-of-range numbers from a converter are pulled into
		/// range.
		/// </summary>
		public HSB(Color color) : this(ColorSpace.ColorToHsb(color)) {}
		public HSB(RGB rgb) : this(ColorSpace.RgbToHsb(rgb)) {}
		public HSB(HSL hsl) : this(ColorSpace.HslToHsb(hsl)) {}
		public HSB(CMYK cmyk) : this(ColorSpace.CmykToHsb(cmyk)) {}
		public HSB(YUV yuv) : this(ColorSpace.YuvToHsb(yuv)) {}
		public HSB(CIEXYZ xyz) : this(ColorSpace.XyzToHsb(xyz)) {}
		public HSB(CIELab lab) : this(ColorSpace.LabToHsb(lab)) {}
		/// <summary>
		/// The string is parsed with HexToHsb, as in FromHex, not HtmlToHsb.
		/// </summary>
		public HSB(string color) : this(ColorSpace.HexToHsb(color)) {}
		public HSB(HSB hsb) : this(hsb.Hue, hsb.Saturation, hsb.Brightness) {}
		/// <summary>
		/// These are the same clamps as the setters, so new HSB(400, 2, -1) holds 360, 1 and 0.
		/// </summary>
		public HSB(double hue, double saturation, double brightness)
		{
			_Hue = hue > 360 ? 360 : hue < 0 ? 0 : hue;
			_Saturation = saturation > 1 ? 1 : saturation < 0 ? 0 : saturation;
			_Brightness = brightness > 1 ? 1 : brightness < 0 ? 0 : brightness;
		}
	}
}

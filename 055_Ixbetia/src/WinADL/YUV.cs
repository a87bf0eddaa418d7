/*
 * Holds a colour as three doubles Y, U and V and converts it to and from the other colour models
 * through the static ColorSpace converters. The setters clamp Y to 0..1, U to -0.436..0.436 and V
 * to -0.615..0.615. The constructors store whatever they are given without clamping. Conversion
 * constructors pass the ColorSpace result through the copy constructor into the three-double
 * constructor. Equality and hashing use exact double comparison.
 */
using System.Drawing;
using System.Diagnostics;
namespace Ixbetia.WinADL
{
	/// <summary>
	/// Debuggers step over the members of this struct rather than into them.
	/// </summary>
	[DebuggerStepThrough()]
	public struct YUV
	{
		private double _Y;
		private double _U;
		private double _V;
		/// <summary>
		/// All three components are zero, equal to default(YUV); zero lies in the middle of the U
		/// and V ranges.
		/// </summary>
		public static readonly YUV Empty = new YUV();
		public double Y
		{
			get
			{
				return _Y;
			}
			set
			{
				// Y is clamped to 0..1, so 1.1 becomes 1 and -0.05 becomes 0, while NaN is stored
				// unchanged.
				_Y = value > 1 ? 1 : value < 0 ? 0 : value;
			}
		}
		public double U
		{
			get
			{
				return _U;
			}
			set
			{
				// The U bound is symmetric about zero: 0.5 becomes 0.436 and -0.9 becomes -0.436.
				_U = value > 0.436 ? 0.436 : value < -0.436 ? -0.436 : value;
			}
		}
		public double V
		{
			get
			{
				return _V;
			}
			set
			{
				// V has a wider symmetric bound than U: -0.7 becomes -0.615, while 0.6 is kept.
				_V = value > 0.615 ? 0.615 : value < -0.615 ? -0.615 : value;
			}
		}
		public static bool operator ==(YUV left, YUV right)
		{
			// This uses exact double equality on all three components, so a NaN component makes a
			// value unequal to itself.
			return left.Y == right.Y && left.U == right.U && left.V == right.V;
		}
		public static bool operator !=(YUV left, YUV right)
		{
			return left.Y != right.Y || left.U != right.U || left.V != right.V;
		}
		public override int GetHashCode()
		{
			// XOR of three hashes: U=0.1, V=0.2 and U=0.2, V=0.1 give the same hash when Y
			// matches.
			return Y.GetHashCode() ^ U.GetHashCode() ^ V.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// A boxed value of any other type returns false before the unboxing cast runs.
			if (obj == null || GetType() != obj.GetType())
				return false;
			return this == (YUV)obj;
		}
		public Color ToColor()
		{
			return ColorSpace.YuvToColor(this);
		}
		public RGB ToRgb()
		{
			return ColorSpace.YuvToRgb(this);
		}
		public HSB ToHsb()
		{
			return ColorSpace.YuvToHsb(this);
		}
		public HSL ToHsl()
		{
			return ColorSpace.YuvToHsl(this);
		}
		public CMYK ToCmyk()
		{
			return ColorSpace.YuvToCmyk(this);
		}
		public CIEXYZ ToXyz()
		{
			return ColorSpace.YuvToXyz(this);
		}
		public CIELab ToLab()
		{
			return ColorSpace.YuvToLab(this);
		}
		public string ToHex()
		{
			return ColorSpace.YuvToHex(this);
		}
		public int ToWin32()
		{
			return ColorSpace.YuvToWin32(this);
		}
		public int ToOle()
		{
			return ColorSpace.YuvToOle(this);
		}
		public string ToHtml()
		{
			return ColorSpace.YuvToHtml(this);
		}
		public static YUV FromColor(Color color)
		{
			return ColorSpace.ColorToYuv(color);
		}
		public static YUV FromRgb(RGB rgb)
		{
			return ColorSpace.RgbToYuv(rgb);
		}
		public static YUV FromHsb(HSB hsb)
		{
			return ColorSpace.HsbToYuv(hsb);
		}
		public static YUV FromHsl(HSL hsl)
		{
			return ColorSpace.HslToYuv(hsl);
		}
		public static YUV FromCmyk(CMYK cmyk)
		{
			return ColorSpace.CmykToYuv(cmyk);
		}
		public static YUV FromXyz(CIEXYZ xyz)
		{
			return ColorSpace.XyzToYuv(xyz);
		}
		public static YUV FromLab(CIELab lab)
		{
			return ColorSpace.LabToYuv(lab);
		}
		public static YUV FromHex(string color)
		{
			return ColorSpace.HexToYuv(color);
		}
		public static YUV FromWin32(int color)
		{
			return ColorSpace.Win32ToYuv(color);
		}
		public static YUV FromOle(int color)
		{
			return ColorSpace.OleToYuv(color);
		}
		public static YUV FromHtml(string color)
		{
			return ColorSpace.HtmlToYuv(color);
		}
		/// <summary>
		/// Conversion constructors hand the ColorSpace result to the copy constructor and then to
		/// the three-double constructor. The setters are never used, so converter output outside
		/// the U or V bounds is kept.
		/// </summary>
		public YUV(Color color) : this(ColorSpace.ColorToYuv(color)) {}
		public YUV(RGB rgb) : this(ColorSpace.RgbToYuv(rgb)) {}
		public YUV(HSB hsb) : this(ColorSpace.HsbToYuv(hsb)) {}
		public YUV(HSL hsl) : this(ColorSpace.HslToYuv(hsl)) {}
		public YUV(CMYK cmyk) : this(ColorSpace.CmykToYuv(cmyk)) {}
		public YUV(CIEXYZ xyz) : this(ColorSpace.XyzToYuv(xyz)) {}
		public YUV(CIELab lab) : this(ColorSpace.LabToYuv(lab)) {}
		/// <summary>
		/// The string is parsed with HexToYuv, as in FromHex, not HtmlToYuv.
		/// </summary>
		public YUV(string color) : this(ColorSpace.HexToYuv(color)) {}
		public YUV(YUV yuv) : this(yuv.Y, yuv.U, yuv.V) {}
		/// <summary>
		/// Values are stored without the setter clamps, so new YUV(0, 1, 0).U reads 1 until U is
		/// assigned.
		/// </summary>
		public YUV(double y, double u, double v)
		{
			_Y = y;
			_U = u;
			_V = v;
		}
	}
}

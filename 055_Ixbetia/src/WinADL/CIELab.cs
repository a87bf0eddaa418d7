/*
 * Holds a colour as three doubles L, A and B and converts it to and from the other colour models
 * by passing it to the static ColorSpace converters. Each To method hands this value to the
 * matching ColorSpace.LabToX call. Each From method and each conversion constructor takes the
 * result of an XToLab call, so no numeric conversion happens in this struct. Conversion
 * constructors chain through the copy constructor into the three-double constructor, which is the
 * one constructor that writes the fields. Nothing here limits the range of a component, so
 * negatives and NaN are kept as given.
 */
using System.Drawing;
using System.Diagnostics;
namespace Ixbetia.WinADL
{
	/// <summary>
	/// Debuggers step over the members of this struct rather than into them.
	/// </summary>
	[DebuggerStepThrough()]
	public struct CIELab
	{
		private double _L;
		private double _A;
		private double _B;
		/// <summary>
		/// All three components are zero, the same as default(CIELab), so Empty == default(CIELab)
		/// is true.
		/// </summary>
		public static readonly CIELab Empty = new CIELab();
		public double L
		{
			get
			{
				return _L;
			}
			set
			{
				_L = value;
			}
		}
		public double A
		{
			get
			{
				return _A;
			}
			set
			{
				_A = value;
			}
		}
		public double B
		{
			get
			{
				return _B;
			}
			set
			{
				_B = value;
			}
		}
		public static bool operator ==(CIELab left, CIELab right)
		{
			// Components are compared with exact double equality, so 50.0 and 50.0000001 differ,
			// and a component holding NaN makes a value unequal to itself.
			return left.L == right.L && left.A == right.A && left.B == right.B;
		}
		public static bool operator !=(CIELab left, CIELab right)
		{
			return left.L != right.L || left.A != right.A || left.B != right.B;
		}
		public override int GetHashCode()
		{
			// XOR keeps equal values hashing alike, but swapped components collide: L=1, A=2 and
			// L=2, A=1 give the same hash when B is the same.
			return L.GetHashCode() ^ A.GetHashCode() ^ B.GetHashCode();
		}
		public override bool Equals(object obj)
		{
			// A boxed value of any other type returns false here, even if it holds the same
			// numbers, so the cast below only ever unboxes a CIELab.
			if (obj == null || GetType() != obj.GetType())
				return false;
			return this == (CIELab)obj;
		}
		public Color ToColor()
		{
			return ColorSpace.LabToColor(this);
		}
		public RGB ToRgb()
		{
			return ColorSpace.LabToRgb(this);
		}
		public HSB ToHsb()
		{
			return ColorSpace.LabToHsb(this);
		}
		public HSL ToHsl()
		{
			return ColorSpace.LabToHsl(this);
		}
		public CMYK ToCmyk()
		{
			return ColorSpace.LabToCmyk(this);
		}
		public YUV ToYuv()
		{
			return ColorSpace.LabToYuv(this);
		}
		public CIEXYZ ToXyz()
		{
			return ColorSpace.LabToXyz(this);
		}
		public string ToHex()
		{
			return ColorSpace.LabToHex(this);
		}
		public int ToWin32()
		{
			return ColorSpace.LabToWin32(this);
		}
		public int ToOle()
		{
			return ColorSpace.LabToOle(this);
		}
		public string ToHtml()
		{
			return ColorSpace.LabToHtml(this);
		}
		public static CIELab FromColor(Color color)
		{
			return ColorSpace.ColorToLab(color);
		}
		public static CIELab FromRgb(RGB rgb)
		{
			return ColorSpace.RgbToLab(rgb);
		}
		public static CIELab FromHsb(HSB hsb)
		{
			return ColorSpace.HsbToLab(hsb);
		}
		public static CIELab FromHsl(HSL hsl)
		{
			return ColorSpace.HslToLab(hsl);
		}
		public static CIELab FromCmyk(CMYK cmyk)
		{
			return ColorSpace.CmykToLab(cmyk);
		}
		public static CIELab FromYuv(YUV yuv)
		{
			return ColorSpace.YuvToLab(yuv);
		}
		public static CIELab FromXyz(CIEXYZ xyz)
		{
			return ColorSpace.XyzToLab(xyz);
		}
		public static CIELab FromHex(string color)
		{
			return ColorSpace.HexToLab(color);
		}
		public static CIELab FromWin32(int color)
		{
			return ColorSpace.Win32ToLab(color);
		}
		public static CIELab FromOle(int color)
		{
			return ColorSpace.OleToLab(color);
		}
		public static CIELab FromHtml(string color)
		{
			return ColorSpace.HtmlToLab(color);
		}
		/// <summary>
		/// Each conversion constructor passes the ColorSpace result to the copy constructor, which
		/// hands its three fields on to the three-double constructor.
		/// </summary>
		public CIELab(Color color) : this(ColorSpace.ColorToLab(color)) {}
		public CIELab(RGB rgb) : this(ColorSpace.RgbToLab(rgb)) {}
		public CIELab(HSB hsb) : this(ColorSpace.HsbToLab(hsb)) {}
		public CIELab(HSL hsl) : this(ColorSpace.HslToLab(hsl)) {}
		public CIELab(CMYK cmyk) : this(ColorSpace.CmykToLab(cmyk)) {}
		public CIELab(YUV yuv) : this(ColorSpace.YuvToLab(yuv)) {}
		public CIELab(CIEXYZ xyz) : this(ColorSpace.XyzToLab(xyz)) {}
		/// <summary>
		/// The string is parsed with HexToLab, the same path as FromHex, not the HtmlToLab path
		/// that FromHtml uses.
		/// </summary>
		public CIELab(string color) : this(ColorSpace.HexToLab(color)) {}
		public CIELab(CIELab lab) : this(lab.L, lab.A, lab.B) {}
		/// <summary>
		/// Arguments are stored exactly as given, with no range check, so an L of -5 stays -5.
		/// </summary>
		public CIELab(double l, double a, double b)
		{
			_L = l;
			_A = a;
			_B = b;
		}
	}
}

/*
 * Holds a colour as red, green and blue integers that are clamped to 0–255 whenever they are
 * constructed or set. Every conversion to and from other colour models, hex, HTML, Win32 and OLE
 * values is delegated to ColorSpace. Two values are equal when all three components match.
 */
using System.Diagnostics;
using SysColor = System.Drawing.Color;

namespace Ixbetia.WinADL
{
	[DebuggerStepThrough]
	public struct RGB
	{
		#region Instance Members

		int _Red, _Green, _Blue;
		
		/// <summary>
		/// This is the default value, with all three components 0, so == cannot tell it apart from
		/// RGB(0, 0, 0).
		/// </summary>
		public static readonly RGB Empty;

		/// <summary>
		/// Out-of-range input is clamped rather than rejected: 300 becomes 255 and -5 becomes 0.
		/// </summary>
		public int Red { get { return _Red; } set { _Red = value > 255 ? 255 : value < 0 ? 0 : value; } }
		public int Green { get { return _Green; } set { _Green = value > 255 ? 255 : value < 0 ? 0 : value; } }
		public int Blue { get { return _Blue; } set { _Blue = value > 255 ? 255 : value < 0 ? 0 : value; } }

		public static bool operator ==(RGB left, RGB right) { return left.Red == right.Red && left.Green == right.Green && left.Blue == right.Blue; }
		public static bool operator !=(RGB left, RGB right) { return left.Red != right.Red || left.Green != right.Green || left.Blue != right.Blue; }

		/// <summary>
		/// Equal colours always produce equal hash codes, which matches the component-wise ==.
		/// </summary>
		public override int GetHashCode() { return Red.GetHashCode() ^ Green.GetHashCode() ^ Blue.GetHashCode(); }
		public override bool Equals(object obj)
		{
			// Only a boxed RGB can compare equal; null and any other type return false.
			if (obj == null || GetType() != obj.GetType()) return false;
			return this == (RGB)obj;
		}

		public SysColor ToColor() { return ColorSpace.RgbToColor(this); }
		public HSL ToHsl() { return ColorSpace.RgbToHsl(this); }
		public HSB ToHsb() { return ColorSpace.RgbToHsb(this); }
		public CMYK ToCmyk() { return ColorSpace.RgbToCmyk(this); }
		public YUV ToYuv() { return ColorSpace.RgbToYuv(this); }
		public CIEXYZ ToXyz() { return ColorSpace.RgbToXyz(this); }
		public CIELab ToLab() { return ColorSpace.RgbToLab(this); }
		public string ToHex() { return ColorSpace.RgbToHex(this); }
		public int ToWin32() { return ColorSpace.RgbToWin32(this); }
		public int ToOle() { return ColorSpace.RgbToOle(this); }
		public string ToHtml() { return ColorSpace.RgbToHtml(this); }

		public static RGB FromColor(SysColor color) { return ColorSpace.ColorToRgb(color); }
		public static RGB FromHsl(HSL hsl) { return ColorSpace.HslToRgb(hsl); }
		public static RGB FromHsb(HSB hsb) { return ColorSpace.HsbToRgb(hsb); }
		public static RGB FromCmyk(CMYK cmyk) { return ColorSpace.CmykToRgb(cmyk); }
		public static RGB FromYuv(YUV yuv) { return ColorSpace.YuvToRgb(yuv); }
		public static RGB FromXyz(CIEXYZ xyz) { return ColorSpace.XyzToRgb(xyz); }
		public static RGB FromLab(CIELab lab) { return ColorSpace.LabToRgb(lab); }
		public static RGB FromHex(string color) { return ColorSpace.HexToRgb(color); }
		public static RGB FromWin32(int color) { return ColorSpace.Win32ToRgb(color); }
		public static RGB FromOle(int color) { return ColorSpace.OleToRgb(color); }
		public static RGB FromHtml(string color) { return ColorSpace.HtmlToRgb(color); }

		#endregion
		#region Constructors

		/// <summary>
		/// Each converting constructor passes the ColorSpace result to the copy constructor, which
		/// clamps the components again.
		/// </summary>
		public RGB(SysColor color) : this(ColorSpace.ColorToRgb(color)) { }
		public RGB(HSL hsl) : this(ColorSpace.HslToRgb(hsl)) { }
		public RGB(HSB hsb) : this(ColorSpace.HsbToRgb(hsb)) { }
		public RGB(CMYK cmyk) : this(ColorSpace.CmykToRgb(cmyk)) { }
		public RGB(YUV yuv) : this(ColorSpace.YuvToRgb(yuv)) { }
		public RGB(CIEXYZ xyz) : this(ColorSpace.XyzToRgb(xyz)) { }
		public RGB(CIELab lab) : this(ColorSpace.LabToRgb(lab)) { }
		/// <summary>
		/// The string is read as hex, the same as FromHex, not as an HTML colour.
		/// </summary>
		public RGB(string color) : this(ColorSpace.HexToRgb(color)) { }
		public RGB(RGB rgb) : this(rgb.Red, rgb.Green, rgb.Blue) { }
		/// <summary>
		/// Uses the same clamping as the setters, so the fields never hold a value outside 0–255.
		/// </summary>
		public RGB(int red, int green, int blue)
		{
			_Red = red > 255 ? 255 : red < 0 ? 0 : red;
			_Green = green > 255 ? 255 : green < 0 ? 0 : green;
			_Blue = blue > 255 ? 255 : blue < 0 ? 0 : blue;
		}

		#endregion
	}
}

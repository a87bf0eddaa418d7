using System.Drawing;
using System.Diagnostics;
namespace Ixbetia.WinADL
{
	/// <summary>
	/// CIE 1931 XYZ colour on the 0–1 scale that ColorSpace.RgbToXyz gives; conversions go
	/// through ColorSpace.
	/// </summary>
	[DebuggerStepThrough()]
	public struct CIEXYZ
	{
		private double _X;
		private double _Y;
		private double _Z;
		/// <summary>
		/// Reference white (D65) on the same scale as RgbToXyz: sRGB white gives these values.
		/// </summary>
		public static readonly CIEXYZ D65 = new CIEXYZ(0.9505, 1.0, 1.089);
		public static readonly CIEXYZ Empty = new CIEXYZ();
		public double X
		{
			get
			{
				return _X;
			}
			set
			{
				_X = value;
			}
		}
		public double Y
		{
			get
			{
				return _Y;
			}
			set
			{
				_Y = value;
			}
		}
		public double Z
		{
			get
			{
				return _Z;
			}
			set
			{
				_Z = value;
			}
		}
		public CIEXYZ(Color color) : this(ColorSpace.ColorToXyz(color)) {}
		public CIEXYZ(CIEXYZ xyz) : this(xyz.X, xyz.Y, xyz.Z) {}
		public CIEXYZ(double x, double y, double z)
		{
			_X = x;
			_Y = y;
			_Z = z;
		}
	}
}

/*
 * Extends CheckCurve with an old CurveData next to the current one; getOldCurveData returns null
 * and setOldCurveData keeps nothing.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// UpdateCurve a.k.a. Update Single Curve.
	/// </summary>
	public class UpdateCurve : CheckCurve, java.io.Serializable
	{
		public const long serialVersionUID = 1L;

		public UpdateCurve() : base()
		{
		}

		public com.lorvidex.data.CurveData getOldCurveData()
		{
			return null;
		}

		public void setOldCurveData(com.lorvidex.data.CurveData p1)
		{
		}
	}

}

/*
 * A QualityFact subtype for checking one curve, with get/set pairs for its curve data, curve date
 * string, curve version and auto-build flag, plus a Date getter; the object getters return null
 * and the setters keep nothing.
 */
using System;

namespace com.obteto.dataquality
{
	public class CheckCurve : QualityFact, java.io.Serializable
	{
		public const long serialVersionUID = 1L;

		public CheckCurve() : base()
		{
		}

		public java.util.Date getDate()
		{
			return null;
		}

		public com.lorvidex.data.CurveData getCurveData()
		{
			return null;
		}

		public void setCurveData(com.lorvidex.data.CurveData p1)
		{
		}

		public java.lang.String getCurveDate()
		{
			return null;
		}

		public com.obteto.gdm.model.CurveVersion getCurveVersion()
		{
			return null;
		}

		public void setCurveDate(java.lang.String p1)
		{
		}

		public void setCurveVersion(com.obteto.gdm.model.CurveVersion p1)
		{
		}

		/// <summary>
		/// Returns true whatever setIsAutoBuild was last given, because that setter stores nothing.
		/// </summary>
		public bool getIsAutoBuild()
		{
			return true;
		}

		public void setIsAutoBuild(bool p1)
		{
		}
	}

}

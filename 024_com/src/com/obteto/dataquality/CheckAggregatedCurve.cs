/*
 * A QualityFact subtype that carries aggregated curve data; the getter returns null and the setter
 * keeps nothing.
 */
using System;

namespace com.obteto.dataquality
{
	public class CheckAggregatedCurve : QualityFact, java.io.Serializable
	{
		public const long serialVersionUID = 1L;

		public CheckAggregatedCurve() : base()
		{
		}

		public com.obteto.data.VeldeliaAggregatedCurveData getAggregatedCurveData()
		{
			return null;
		}

		public void setAggregatedCurveData(com.obteto.data.VeldeliaAggregatedCurveData p1)
		{
		}
	}

}

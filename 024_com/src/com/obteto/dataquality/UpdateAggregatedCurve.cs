/*
 * Extends CheckAggregatedCurve with an old aggregated curve data value next to the current one;
 * the old-data getter returns null and its setter keeps nothing.
 */
using System;

namespace com.obteto.dataquality
{
	/// <summary>
	/// UpdateAggregatedCurve is for Update Aggregated Curve.
	/// </summary>
	public class UpdateAggregatedCurve : CheckAggregatedCurve, java.io.Serializable
	{
		public const long serialVersionUID = 1L;

		public UpdateAggregatedCurve() : base()
		{
		}

		public com.obteto.data.VeldeliaAggregatedCurveData getOldAggregatedCurveData()
		{
			return null;
		}

		public void setOldAggregatedCurveData(com.obteto.data.VeldeliaAggregatedCurveData p1)
		{
		}
	}

}

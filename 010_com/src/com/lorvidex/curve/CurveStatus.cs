using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curve
{
	/// <java-name>
	/// com/lorvidex/curve/CurveStatus
	/// </java-name>
	public enum CurveStatus
	{
		/// <java-name>
		/// Waiting
		/// </java-name>
		Waiting = 0,
		/// <java-name>
		/// Failed
		/// </java-name>
		Failed = 1,
		/// <java-name>
		/// Warnings
		/// </java-name>
		Warnings = 2,
		/// <java-name>
		/// Success
		/// </java-name>
		Success = 3,
		/// <java-name>
		/// Stale
		/// </java-name>
		Stale = 4,
	}
}
#pragma warning restore 1591

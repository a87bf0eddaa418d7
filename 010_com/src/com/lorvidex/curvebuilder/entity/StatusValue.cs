using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/StatusValue
	/// </java-name>
	public enum StatusValue
	{
		/// <java-name>
		/// Success
		/// </java-name>
		Success = 0,
		/// <java-name>
		/// Warning
		/// </java-name>
		Warning = 1,
		/// <java-name>
		/// Failure
		/// </java-name>
		Failure = 2,
		/// <java-name>
		/// SuccessRebuilt
		/// </java-name>
		SuccessRebuilt = 3,
	}
}
#pragma warning restore 1591

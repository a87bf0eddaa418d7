using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/QualityStatus
	/// </java-name>
	public enum QualityStatus
	{
		/// <java-name>
		/// Unchecked
		/// </java-name>
		Unchecked = 0,
		/// <java-name>
		/// Valid
		/// </java-name>
		Valid = 1,
		/// <java-name>
		/// Plausible
		/// </java-name>
		Plausible = 2,
		/// <java-name>
		/// Failed
		/// </java-name>
		Failed = 3,
	}
}
#pragma warning restore 1591

using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/FrequencyType
	/// </java-name>
	public enum FrequencyType
	{
		/// <java-name>
		/// Default
		/// </java-name>
		Default = 0,
	}
}
#pragma warning restore 1591

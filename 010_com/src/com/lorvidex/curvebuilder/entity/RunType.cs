using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/RunType
	/// </java-name>
	public enum RunType
	{
		/// <java-name>
		/// Auto
		/// </java-name>
		Auto = 0,
	}
}
#pragma warning restore 1591

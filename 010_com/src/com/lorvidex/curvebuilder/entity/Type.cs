using System;
using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/Type
	/// </java-name>
	public enum Type
	{
		/// <java-name>
		/// SPOT
		/// </java-name>
		SPOT = 0,
	}
}
#pragma warning restore 1591

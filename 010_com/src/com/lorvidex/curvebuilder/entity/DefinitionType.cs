using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/DefinitionType
	/// </java-name>
	public enum DefinitionType
	{
		/// <java-name>
		/// Simple
		/// </java-name>
		Simple = 0,
	}
}
#pragma warning restore 1591

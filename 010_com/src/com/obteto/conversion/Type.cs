using System;
using System.Runtime;


#pragma warning disable 1591

namespace com.obteto.conversion
{
	/// <java-name>
	/// com/obteto/conversion/Type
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

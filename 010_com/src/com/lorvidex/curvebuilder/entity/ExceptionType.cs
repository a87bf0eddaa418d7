using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/ExceptionType
	/// </java-name>
	public enum ExceptionType
	{
		/// <java-name>
		/// MissingData
		/// </java-name>
		MissingData = 0,
		/// <java-name>
		/// BuildException
		/// </java-name>
		BuildException = 1,
		/// <java-name>
		/// BuildWarning
		/// </java-name>
		BuildWarning = 2,
		/// <java-name>
		/// Timeout
		/// </java-name>
		Timeout = 3,
	}
}
#pragma warning restore 1591

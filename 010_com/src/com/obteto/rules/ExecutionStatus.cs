using System.Runtime;


#pragma warning disable 1591

namespace com.obteto.rules
{
	/// <java-name>
	/// com/obteto/rules/ExecutionStatus
	/// </java-name>
	public enum ExecutionStatus
	{
		/// <java-name>
		/// Success
		/// </java-name>
		Success = 0,
		/// <java-name>
		/// RuleErrors
		/// </java-name>
		RuleErrors = 1,
		/// <java-name>
		/// Failed
		/// </java-name>
		Failed = 2,
		/// <java-name>
		/// Cancelled
		/// </java-name>
		Cancelled = 3,
		/// <java-name>
		/// Timeout
		/// </java-name>
		Timeout = 4,
	}
}
#pragma warning restore 1591

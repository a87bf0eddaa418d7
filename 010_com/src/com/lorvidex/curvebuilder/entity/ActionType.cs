using System.Runtime;


#pragma warning disable 1591

namespace com.lorvidex.curvebuilder.entity
{
	/// <java-name>
	/// com/lorvidex/curvebuilder/entity/ActionType
	/// </java-name>
	public enum ActionType
	{
		/// <java-name>
		/// Lock
		/// </java-name>
		Lock = 0,
		/// <java-name>
		/// Unlock
		/// </java-name>
		Unlock = 1,
		/// <java-name>
		/// Approve
		/// </java-name>
		Approve = 2,
		/// <java-name>
		/// Delete
		/// </java-name>
		Delete = 3,
	}
}
#pragma warning restore 1591

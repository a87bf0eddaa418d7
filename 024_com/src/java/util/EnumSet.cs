using System;

namespace java.util
{
	#region EnumSet

	/// <summary>
	/// Wrapper class for java.util.EnumSet
	/// </summary>
	public abstract class EnumSet : AbstractSet, java.lang.Cloneable, java.io.Serializable
    {
		#region Constructors

		/// <summary>
		/// Empty base; set behaviour lives only in the subclasses' own stubs.
		/// </summary>
		protected EnumSet() { }

		#endregion Constructors
	}
	#endregion EnumSet
}

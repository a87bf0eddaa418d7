using System;

namespace java.util
{
	#region HashMap

	/// <summary>
	/// Wrapper class for java.util.HashMap
	/// </summary>
	public class HashMap : AbstractMap, Map, java.lang.Cloneable, java.io.Serializable
    {
		#region Constructors

		/// <summary>
		/// Only a constructor; map behaviour comes from nothing declared here.
		/// </summary>
		public HashMap() { }

		#endregion Constructors
    }
	#endregion HashMap
}

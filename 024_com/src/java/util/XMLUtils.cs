namespace java.util
{
	#region XMLUtils

	/// <summary>
	/// Wrapper class for java.util.XMLUtils
	/// </summary>
	public class XMLUtils
    {
		#region Constructors

		/// <summary>
		/// Holds no members.
		/// </summary>
		public XMLUtils() { }

		#endregion Constructors
	}
	#endregion XMLUtils
}

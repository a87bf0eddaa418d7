namespace com.obteto.intelligence
{
	using BaseURI = com.lorvidex.util.BaseURI;

	/// <summary>
	/// Rule URIs refer to Rule Versions, represented by <code>RuleManager</code>.
	/// </summary>
	/// <seealso cref= com.lorvidex.util.BaseURI </seealso>
	public class RuleURI : com.lorvidex.util.BaseURI
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public RuleURI(java.lang.String uri)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleURI()
		{
		}

		/// <returns> the rule set base name
		/// </returns>
		/// <seealso cref= URI </seealso>
		public virtual java.lang.String getName()
		{
			// Always null, even for an instance built from a URI string.
			return null;
		}

		/// <returns> the rule set version number
		/// </returns>
		/// <seealso cref= URI </seealso>
		public virtual java.lang.String getVersion()
		{
			// Always null; the version is a string, not a number.
			return null;
		}
	}
}

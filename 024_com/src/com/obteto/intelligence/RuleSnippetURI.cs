namespace com.obteto.intelligence
{
	using BaseURI = com.lorvidex.util.BaseURI;

	/// <summary>
	/// <code>RuleSnippet</code>s have a type and a name.
	/// <p>
	/// Examples:
	/// <ul>
	///   <li><code>System://DRL/pattern_local</code>: <code>DRL</code> pattern snippet named <code>local</code>.
	///   <li><code>System://DRL/insert_fact</code>: <code>DRL</code> action snippet named <em>insert fact</em> </code>.
	///   <li><code>RUBY!/Network/Local/java/UDP.rb</code>: a <code>RUBY!</code> module file via LDAP.
	/// </ul>
	/// </p>
	/// </summary>
	public class RuleSnippetURI : com.lorvidex.util.BaseURI
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="str"> a redundant copy of this <code>RuleImportURI</code>'s <code>String</code> representation. </param>
		public RuleSnippetURI(java.lang.String str)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleSnippetURI()
		{
		}

		/// <returns> the name of the rule snippet.
		/// </returns>
		/// <seealso cref= URI </seealso>
		public virtual java.lang.String getName()
		{
			// Always null, even for an instance built from a URI string.
			return null;
		}

		/// <returns> the snippet type
		/// </returns>
		/// <seealso cref= URI </seealso>
		public virtual java.lang.String getType()
		{
			// Always null.
			return null;
		}
	}
}

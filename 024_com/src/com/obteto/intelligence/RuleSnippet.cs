namespace com.obteto.intelligence
{
	using QuotedStringTokenizer = com.lorvidex.text.QuotedStringTokenizer;

	using Serializable = java.io.Serializable;
	using Collection = java.util.Collection;
	using StringTokenizer = java.util.StringTokenizer;

	/// <summary>
	/// A <code>RuleSnippet</code> is a segment of a rule that is still incomplete but has optional variables available.
	/// Because the snippet is still a partial of a rule, a <strong>boilerplate</strong> module is written to provide a
	/// complete parse version of the snippet content. </br>
	/// Rule snippets are persisted in the database and retrieved via a <code>DAO</code>. The are treated as a template
	/// and are used for inter and intra rule placements. Rule snippets are templates to be completed by rule writers. </p>
	/// <p> The following is an example rule snippet:
	/// <blockquote><pre>
	///    consequence_local
	///        -  call for wx_data from partitioned space 'IL_ADSPACE_DATA'
	///        -  match 'DEFAULT_CUBE' as c1
	///        -  match 'DEFAULT_CUBE' as c2
	/// </pre></blockquote>
	/// </p>
	/// <p> The boilerplate is the enclosing rule in addition to the following modifiers:
	/// <pre>
	///   rule HelloWorldP0 extends-from com.obteto.intelligence.MyTemplate
	/// </pre>
	/// When executing the rule a rules location is inferred and a DRL fragment is inserted
	/// at the <code>consequence</code> mark. At execution time the rule looks like this:
	/// <blockquote><pre>
	///   package com.obteto.intelligence.temp;
	///   import the.x.truc;
	///
	///   rule "MyRulePackage_0.rule.HelloWorldP0"
	///   extends-from com.obteto.intelligence.MyTemplate
	///       // rule substitution fragment
	///       -  call for wx_data from partitioned space 'IL_ADSPACE_DATA'
	///       -  match 'DEFAULT_CUBE' as c1
	///       -  match 'DEFAULT_CUBE' as c2
	///   when salience(-0.01) && duration(1000ms)
	///   then
	///     DomainLog.info("USAGE_LOG", "Usage for " + getData()[0].valueEq("UTILITY/ELECTRIC_METER/MDULID").asString() + " = "
	///        + round(getData()[0].valueEq("UTILITY/ELECTRIC_METER/POWER_USAGE").asDouble(),1));
	/// </pre></blockquote>
	/// </p> </summary>
	/// <seealso cref= com.obteto.intelligence.dao.JdbcJGeniqOracleDAO#getRuleSnippets() </seealso>
	/// <seealso cref= JGeniqOracleDAO#persistRuleSnippet(RuleSnippet) </seealso>
	public class RuleSnippet : java.io.Serializable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleSnippet()
		{
		}

		/// <summary>
		/// Gets the value of id.
		/// </summary>
		/// <returns> the id </returns>
		public virtual int getId()
		{
			// Always 1, so every snippet reports the same id.
			return 1;
		}

		/// <summary>
		/// Set the value of id.
		/// </summary>
		/// <param name="id"> Value to assign to id </param>
		public virtual void setId(int id)
		{
		}

		/// <summary>
		/// Get the value of body.
		/// </summary>
		/// <returns> the body of the snippet </returns>
		public virtual java.lang.String getBody()
		{
			// Always null, whatever setBody was given.
			return null;
		}

		/// <summary>
		/// Set the value of body.
		/// </summary>
		/// <param name="body"> Value to assign to body </param>
		public virtual void setBody(java.lang.String body)
		{
		}

		/// <summary>
		/// Gets the collection of variables.
		/// </summary>
		/// <returns> the collection of variables </returns>
		public virtual java.util.Collection variables()
		{
			// Always null rather than an empty collection.
			return null;
		}

		/// <summary>
		/// Gets the value of ruleSnippetType.
		/// </summary>
		/// <returns> the type </returns>
		public virtual java.lang.String getSnippetType()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Sets the value of ruleSnippetType.
		/// </summary>
		/// <param name="ruleSnippetType"> Value to assign to ruleSnippetType </param>
		public virtual void setSnippetType(java.lang.String ruleSnippetType)
		{
		}

		/// <summary>
		/// Gets the snippet title.
		/// </summary>
		/// <returns> the title </returns>
		public virtual java.lang.String getTitle()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Set the title of the rule snippet page.
		/// </summary>
		/// <param name="title"> the title of the page </param>
		public virtual void setTitle(java.lang.String title)
		{
		}

		/// <summary>
		/// Gets the value variables.
		/// </summary>
		/// <returns> the variables </returns>
		public virtual RuleSnippetVariable[] getRuleSnippetVariables()
		{
			// Always null, even after setRuleSnippetVariables.
			return null;
		}

		/// <summary>
		/// Sets the value variables.
		/// </summary>
		/// <param name="ruleSnippetVariables"> Value to assign to ruleSnippetVariables </param>
		public virtual void setRuleSnippetVariables(RuleSnippetVariable[] ruleSnippetVariables)
		{
		}
	}
}

namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// A RuleRuleLog file class. Use when rules are written specific to a rule log.
	/// <p>
	///   RuleLog.info("USAGE_LOG", "POWER USAGE for " + getData()[0].valueEq("UTILITY/ELECTRIC_METER/MDULID").asString() + " is normal : "
	///    + round(getData()[0].valueEq("UTILITY/ELECTRIC_METER/POWER_USAGE").asDouble(),1));
	/// </p>
    /// This RuleLog could then be read from the HTMLrule log file rendering page.
	/// </summary>
	public class RuleLog : java.io.Serializable
	{
		/// <summary>
		/// Constructor to create a new RuleLog with specific name.
		/// </summary>
		/// <param name="name"> the name of the RuleLog class. </param>
		public RuleLog(java.lang.String name)
		{
		}

		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleLog()
		{
		}

		/// <returns> the name of the RuleLog. </returns>
		public virtual java.lang.String getName()
		{
			// Always null, even for an instance built with a name.
			return null;
		}

		public virtual void setName(java.lang.String name)
		{
		}

		/// <summary>
		/// <pre>
		///  Write a line to the RuleLog file log with Levels. </br>
		///  Levels are:
		///     <b>Error</b> - will fail the RuleLog
		///     <b>INFO</b>  - will pass the RuleLog, but make available
		///     <b>WARN</b>  - will pass, however raise alert
		/// </pre> </summary>
		/// <param name="log"> the name of the log </param>
		/// <param name="message"> the message </param>
		public static void error(java.lang.String log, java.lang.String message)
		{
		}

		/// <summary>
		/// Write a line to the RuleLog file log with Levels.
		/// <p>
		/// <ul>
		///  <li>Levels are:
		///  <li><b>Error</b> - will fail the RuleLog
		///  <li><b>INFO</b>  - will pass the RuleLog, but make available
		///  <li><b>WARN</b>  - will pass, however raise alert
		///  </ul>
		/// </p>
		/// </summary>
		/// <param name="log"> the name of the log </param>
		/// <param name="message"> the message </param>
		public static void info(java.lang.String log, java.lang.String message)
		{
		}

		/// <summary>
		/// Write a line to the RuleLog file log with Levels.
		/// <p>
		/// <ul>
		///  <li> Levels are:
		///  <li> <b>Error</b> - will fail the RuleLog
		///  <li> <b>INFO</b>  - will pass the RuleLog, but make available
		///  <li> <b>WARN</b>  - will pass, however raise alert
		/// </ul>
		/// </p>
		/// </summary>
		/// <param name="log"> the name of the log </param>
		/// <param name="message"> the message </param>
		public static void warn(java.lang.String log, java.lang.String message)
		{
		}

		/// <summary>
		/// Write a line to the RuleLog file log with Levels.
		/// <p>
		/// <ul>
		///  <li>Levels are:
		///  <li>INFO<b>Error</b> - will fail the RuleLog
		///  <li>INFO<b>INFO</b>  - will pass the RuleLog, but make available
		///  <li>INFO<b>WARN</b>  - will pass, however raise alert
		///  </ul>
		/// </p>
		/// </summary>
		/// <param name="log"> the name of the log </param>
		/// <param name="message"> the message </param>
		public static void logMessage(java.lang.String log, java.lang.String message, java.lang.Object data)
		{
		}

		/// <returns> the all the lines in the RuleLog </returns>
		public virtual java.lang.String[] getLog()
		{
			// Always null rather than an empty array.
			return null;
		}

		/// <summary>
		/// The lines are discarded; getLog stays null.
		/// </summary>
		public virtual void setLog(java.lang.String[] lines)
		{
		}
	}
}

namespace com.obteto.intelligence
{
	using System;

	/// <summary>
	/// Captures Rule syntax errors.
	/// </summary>
	public class RuleError : java.io.Serializable
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public RuleError()
		{
		}

		/// <summary>
		/// Creates a new RuleError object with a specific message.
		/// </summary>
		public RuleError(java.lang.String message)
		{
		}

		/// <summary>
		/// Returns the object displayed as a string.
		/// </summary>
		/// <returns> the object displayed as a string </returns>
		public virtual java.lang.String toString()
		{
			// Always null.
			return null;
		}

		/// <summary>
		/// Gets the message.
		/// </summary>
		/// <returns> the message </returns>
		public virtual java.lang.String getMessage()
		{
			// Always null, even for an instance built with a message.
			return null;
		}

		/// <summary>
		/// Sets the message.
		/// </summary>
		/// <param name="message"> the message </param>
		public virtual void setMessage(java.lang.String message)
		{
		}

		/// <returns> all the lines in the error </returns>
		public virtual java.lang.String[] getLines()
		{
			// Always null rather than an empty array.
			return null;
		}

		/// <summary>
		/// The lines are discarded; getLines stays null.
		/// </summary>
		public virtual void setLines(java.lang.String[] lines)
		{
		}
	}
}

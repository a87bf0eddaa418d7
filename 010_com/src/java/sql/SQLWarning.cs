/*
 * Warning type deriving from SQLException; its eight constructors store nothing, shorter ones
 * forward to longer overloads, and getNextWarning returns null even after setNextWarning.
 */
using java.lang;
using System;
namespace java.sql
{
	public class SQLWarning : SQLException
	{
		public SQLWarning(java.lang.String reason, java.lang.String SQLState, int vendorCode)
		{
		}

		public SQLWarning(java.lang.String reason, java.lang.String SQLState)
		{
		}

		/// <summary>
		/// this(reason, null, 0) binds to the (String, String, int) overload because 0 is an int
		/// and fits no Throwable parameter.
		/// </summary>
		public SQLWarning(java.lang.String reason) : this(reason, null, 0)
		{
		}

		public SQLWarning() : this(null, null, 0)
		{
		}

		/// <summary>
		/// this(null, null, cause) binds to the (String, String, Throwable) overload because cause
		/// is typed Throwable.
		/// </summary>
		public SQLWarning(Throwable cause) : this(null, null, cause)
		{
		}

		public SQLWarning(java.lang.String reason, Throwable cause)
		{
		}

		public SQLWarning(java.lang.String reason, java.lang.String SQLState, Throwable cause)
		{
		}

		public SQLWarning(java.lang.String reason, java.lang.String SQLState, int vendorCode, Throwable cause)
		{
		}

		public virtual SQLWarning getNextWarning()
		{
			return null;
		}

		public virtual void setNextWarning(SQLWarning w)
		{
		}
	}

}

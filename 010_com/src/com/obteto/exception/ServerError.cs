/*
 * Implements java.io.Serializable for a code and message, yet no constructor stores anything,
 * including the one that takes an ObteToException: getCode returns 1 and getMessage returns null.
 */
using System;
using System.Runtime;


namespace com.obteto.exception
{
	public class ServerError : global::java.io.Serializable
	{
		public ServerError(global::com.obteto.exception.ObteToException exception)
		{
		}

		public ServerError(int code, global::java.lang.String message)
		{
		}

		public ServerError()
		{
		}

		public global::java.lang.String getMessage()
		{
			return null;
		}

		public int getCode()
		{
			return 1;
		}

		public void setCode(int code)
		{
		}

		public void setMessage(global::java.lang.String message)
		{
		}
	}
}

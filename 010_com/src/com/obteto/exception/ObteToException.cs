/*
 * A RuntimeException subclass built from an ErrorCode plus arguments or a cause, but no
 * constructor forwards or stores them: getCode and getStatuscode always return 1, and their
 * setters do nothing.
 */
using System;
using System.Runtime;


namespace com.obteto.exception
{
	public class ObteToException : global::java.lang.RuntimeException
	{
		public ObteToException(global::com.obteto.exception.ErrorCode errorCode, global::java.lang.Object argument)
		{
		}

		public ObteToException(global::com.obteto.exception.ErrorCode errorCode, global::java.lang.Object[] arguments)
		{
		}

		public ObteToException(global::com.obteto.exception.ErrorCode errorCode, global::java.lang.Throwable cause, global::java.lang.Object[] arguments)
		{
		}

		public ObteToException()
		{
		}

		public int getStatuscode()
		{
			return 1;
		}

		public void setStatuscode(int statuscode)
		{
		}

		public int getCode()
		{
			return 1;
		}

		public void setCode(int code)
		{
		}
	}
}

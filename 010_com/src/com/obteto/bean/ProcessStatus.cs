/*
 * Keeps no fields: getResult always returns 1 and isSuccess always returns true whatever setResult
 * was given, while toString, getMessage, getEntity and getStatus return null.
 */
using System;
using System.Runtime;


namespace com.obteto.bean
{
	public class ProcessStatus
	{
		public ProcessStatus()
		{
		}

		public global::java.lang.String toString()
		{
			return null;
		}

		public global::java.lang.String getMessage()
		{
			return null;
		}

		public int getResult()
		{
			return 1;
		}

		public bool isSuccess()
		{
			return true;
		}

		/// <summary>
		/// Discards result and returns null instead of this, so setter calls cannot be chained.
		/// </summary>
		public global::com.obteto.bean.ProcessStatus setResult(int result)
		{
			return null;
		}

		public global::com.obteto.bean.ProcessStatus setMessage(global::java.lang.String message)
		{
			return null;
		}

		public global::java.lang.Object getEntity()
		{
			return null;
		}

		public global::com.obteto.bean.ProcessStatus setEntity(global::java.lang.Object entity)
		{
			return null;
		}

		public global::java.lang.String getStatus()
		{
			return null;
		}

		public global::com.obteto.bean.ProcessStatus setStatus(global::java.lang.String status)
		{
			return null;
		}
	}
}

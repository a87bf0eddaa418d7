/*
 * Holds no state: getCode always returns 1, each String getter returns null, and each setter
 * ignores its argument and returns null instead of the instance, so nothing set here can be read
 * back.
 */
using System;
using System.Runtime;


namespace com.obteto.bean
{
	public class ErrorPayload
	{
		public ErrorPayload()
		{
		}

		public int getCode()
		{
			return 1;
		}

		public global::java.lang.String getUserMessage()
		{
			return null;
		}

		public global::com.obteto.bean.ErrorPayload setMoreInfo(global::java.lang.String moreInfo)
		{
			return null;
		}

		/// <summary>
		/// The result is null, so a chained call such as setCode(1).setUserMessage(m) would throw a
		/// NullReferenceException.
		/// </summary>
		public global::com.obteto.bean.ErrorPayload setCode(int code)
		{
			return null;
		}

		public global::com.obteto.bean.ErrorPayload setUserMessage(global::java.lang.String userMessage)
		{
			return null;
		}

		public global::java.lang.String getMoreInfo()
		{
			return null;
		}

		public global::java.lang.String getInternalMessage()
		{
			return null;
		}

		public global::com.obteto.bean.ErrorPayload setInternalMessage(global::java.lang.String internalMessage)
		{
			return null;
		}
	}
}

/*
 * A serializable error code with message and description patterns; the constructor ignores its
 * code and pattern, and the getters return null.
 */
using System;
namespace com.obteto.util
{
	[Serializable]
	public class ErrorCode
	{
		public ErrorCode(int code, string messagePattern)
		{
		}
		public ErrorCode() : base()
		{
		}
		public virtual string toString()
		{
			return null;
		}
		public virtual string getMessage(object[] parameters)
		{
			return null;
		}
		/// <summary>
		/// Returns a string even though the constructor takes the code as an int.
		/// </summary>
		public virtual string getCode()
		{
			return null;
		}
		public virtual string getDescription(object[] parameters)
		{
			return null;
		}
		public virtual void setMessagePattern(string pattern)
		{
		}
		public virtual void setDescriptionPattern(string pattern)
		{
		}
	}
}

/*
 * Implements java.io.Serializable for a code, a status code and message and description patterns,
 * yet keeps none of them: constructors and setters discard their arguments, getCode and
 * getStatuscode return 1, and the text getters return null.
 */
using System;
using System.Runtime;


namespace com.obteto.exception
{
	public class ErrorCode : global::java.io.Serializable
	{
		public ErrorCode(int code, int statuscode, global::java.lang.String message)
		{
		}

		public ErrorCode(int code, global::java.lang.String message)
		{
		}

		public ErrorCode()
		{
		}

		public global::java.lang.String toString()
		{
			return null;
		}

		/// <summary>
		/// The arguments array is never read, and null is returned for any array.
		/// </summary>
		public global::java.lang.String getMessage(global::java.lang.Object[] arguments)
		{
			return null;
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

		public global::java.lang.String getDescription(global::java.lang.Object[] arguments)
		{
			return null;
		}

		public void setDescriptionPattern(global::java.lang.String pattern)
		{
		}

		public void setMessagePattern(global::java.lang.String pattern)
		{
		}
	}
}

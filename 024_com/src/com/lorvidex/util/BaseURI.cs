/*
 * Abstract serializable base for URI-like types. Every constructor ignores its argument, and the
 * members return fixed values: null for strings, names and integers, 1 for getId, and true for
 * both checks.
 */
using System;

namespace com.lorvidex.util
{
	public abstract class BaseURI : java.io.Serializable
	{
		public BaseURI()
		{
		}
		public BaseURI(java.lang.String uri)
		{
		}
		public BaseURI(string uri)
		{
		}
		public java.lang.String toString()
		{
			return null;
		}
		public int getId()
		{
			// Returns 1 regardless of setId, which stores nothing.
			return 1;
		}
		public bool isValid()
		{
			return true;
		}
		public bool isId()
		{
			return true;
		}
		public void setId(int p1)
		{
		}
		public java.lang.String getParameter(java.lang.String p1)
		{
			return null;
		}
		public java.lang.String getParameter(java.lang.String p1, java.lang.String p2)
		{
			return null;
		}
		public java.lang.Integer getParameterAsInteger(java.lang.String p1)
		{
			return null;
		}
		public java.lang.String[] getParameterNames()
		{
			return null;
		}
		public java.lang.String getParametersAsString()
		{
			return null;
		}
	}
}

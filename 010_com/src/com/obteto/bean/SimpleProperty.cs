/*
 * Implements java.io.Serializable as a name/value pair, yet getName and getValue always return
 * null, and both setters ignore their argument and return null.
 */
using System;
using System.Runtime;


namespace com.obteto.bean
{
	public class SimpleProperty : global::java.io.Serializable
	{
		public SimpleProperty()
		{
		}

		public global::java.lang.String getName()
		{
			return null;
		}

		public global::java.lang.String getValue()
		{
			return null;
		}

		public global::com.obteto.bean.SimpleProperty setName(global::java.lang.String name)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleProperty setValue(global::java.lang.String value)
		{
			return null;
		}
	}
}

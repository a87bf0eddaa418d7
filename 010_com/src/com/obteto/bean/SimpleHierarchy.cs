/*
 * Pairs an id with a root Node in name only: both getters return null, and both setters drop their
 * argument and return null.
 */
using System;
using System.Runtime;


namespace com.obteto.bean
{
	public class SimpleHierarchy
	{
		public SimpleHierarchy()
		{
		}

		public global::java.lang.String getId()
		{
			return null;
		}

		public global::com.obteto.bean.Node getRoot()
		{
			return null;
		}

		public global::com.obteto.bean.SimpleHierarchy setRoot(global::com.obteto.bean.Node root)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleHierarchy setId(global::java.lang.String id)
		{
			return null;
		}
	}
}

/*
 * Nothing is kept: add, setName and setList ignore their arguments and return null, and getName
 * and getList return null, so an added item never shows up through getList.
 */
using System;
using System.Runtime;


namespace com.obteto.bean
{
	public class SimpleList
	{
		public SimpleList()
		{
		}

		public global::com.obteto.bean.SimpleList add(global::java.lang.String item)
		{
			return null;
		}

		public global::java.lang.String getName()
		{
			return null;
		}

		public global::com.obteto.bean.SimpleList setName(global::java.lang.String name)
		{
			return null;
		}

		public global::com.obteto.bean.SimpleList setList(global::java.util.List list)
		{
			return null;
		}

		public global::java.util.List getList()
		{
			return null;
		}
	}
}

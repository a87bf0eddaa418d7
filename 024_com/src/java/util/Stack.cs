/*
 * Vector subclass whose push returns null rather than its argument and whose empty always returns
 * true.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public class Stack : Vector
	{
		public Stack()
		{
		}

		public Object push(Object p1)
		{
			return null;
		}

		public bool empty()
		{
			return true;
		}
	}
}

/*
 * Abstract queue base over AbstractCollection. add and addAll return true without storing
 * anything, clear does nothing, and remove and element return null even when nothing was ever
 * added.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public abstract class AbstractQueue : AbstractCollection, Queue, Collection, Iterable
	{
		public bool add(Object p1)
		{
			return true;
		}

		public void clear()
		{
		}

		public bool addAll(Collection p1)
		{
			return true;
		}

		public Object remove()
		{
			return null;
		}

		public Object element()
		{
			return null;
		}
	}
}

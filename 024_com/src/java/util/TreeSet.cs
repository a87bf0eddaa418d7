/*
 * Sorted set type over AbstractSet that keeps no elements. add, addAll, remove and contains return
 * true, isEmpty returns true while size returns 1, and the navigation and polling methods return
 * null for any argument.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public class TreeSet : AbstractSet, NavigableSet, SortedSet, Set, Collection, Iterable, Cloneable, java.io.Serializable
	{
		public TreeSet()
		{
		}

		public TreeSet(Comparator p1)
		{
		}

		public TreeSet(Collection p1)
		{
		}

		public TreeSet(SortedSet p1)
		{
		}

		/// <summary>
		/// Reports every add as new, so adding the same element twice gives true both times.
		/// </summary>
		public bool add(Object p1)
		{
			return true;
		}

		public Object clone()
		{
			return null;
		}

		public void clear()
		{
		}

		public bool contains(Object p1)
		{
			return true;
		}

		public bool isEmpty()
		{
			return true;
		}

		public bool addAll(Collection p1)
		{
			return true;
		}

		/// <summary>
		/// iterator and descendingIterator return null, so calling hasNext on the result throws.
		/// </summary>
		public Iterator iterator()
		{
			return null;
		}

		public int size()
		{
			return 1;
		}

		public bool remove(Object p1)
		{
			return true;
		}

		/// <summary>
		/// floor, ceiling, higher and lower ignore p1 and return null, and first and last also give
		/// null.
		/// </summary>
		public Object floor(Object p1)
		{
			return null;
		}

		public Object first()
		{
			return null;
		}

		public Object last()
		{
			return null;
		}

		public Comparator comparator()
		{
			return null;
		}

		public Iterator descendingIterator()
		{
			return null;
		}

		/// <summary>
		/// pollFirst and pollLast return null even after add, and remove nothing.
		/// </summary>
		public Object pollFirst()
		{
			return null;
		}

		public Object pollLast()
		{
			return null;
		}

		public Object ceiling(Object p1)
		{
			return null;
		}

		public NavigableSet descendingSet()
		{
			return null;
		}

		public Object higher(Object p1)
		{
			return null;
		}

		public Object lower(Object p1)
		{
			return null;
		}
	}
}

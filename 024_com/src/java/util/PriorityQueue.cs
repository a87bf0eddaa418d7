/*
 * Priority queue over AbstractQueue. Its constructors discard the capacity, comparator and source
 * collections, and offer and add return true without storing. poll and peek return null, size
 * returns 1, contains and remove return true, and comparator returns null whichever constructor
 * was used.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public class PriorityQueue : AbstractQueue, java.io.Serializable
	{
		public PriorityQueue(int p1)
		{
		}

		public PriorityQueue(int p1, Comparator p2)
		{
		}

		public PriorityQueue(Collection p1)
		{
		}

		public PriorityQueue(PriorityQueue p1)
		{
		}

		public PriorityQueue(SortedSet p1)
		{
		}

		public PriorityQueue()
		{
		}

		/// <summary>
		/// Returns true for any element, including a repeated one.
		/// </summary>
		public bool add(Object p1)
		{
			return true;
		}

		public void clear()
		{
		}

		public bool contains(Object p1)
		{
			return true;
		}

		public Iterator iterator()
		{
			return null;
		}

		public int size()
		{
			return 1;
		}

		public Object[] toArray(Object[] p1)
		{
			return null;
		}

		public Object[] toArray()
		{
			return null;
		}

		public bool remove(Object p1)
		{
			return true;
		}

		/// <summary>
		/// Returns null even after offer, so the comparator is never used to order anything.
		/// </summary>
		public Object poll()
		{
			return null;
		}

		public Object peek()
		{
			return null;
		}

		public Comparator comparator()
		{
			return null;
		}

		public bool offer(Object p1)
		{
			return true;
		}
	}
}

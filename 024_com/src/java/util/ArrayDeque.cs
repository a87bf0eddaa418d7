/*
 * Double-ended queue type with no backing storage. The constructors ignore the capacity and source
 * collection, and every insertion method discards its element. isEmpty returns true, size returns
 * 1 and contains returns true for any argument, while peek, poll, pop and the first and last
 * accessors return null.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public class ArrayDeque : AbstractCollection, Deque, Queue, Collection, Iterable, Cloneable, java.io.Serializable
	{
		public ArrayDeque(int p1)
		{
		}

		public ArrayDeque(Collection p1)
		{
		}

		public ArrayDeque()
		{
		}

		public bool add(Object p1)
		{
			return true;
		}

		/// <summary>
		/// Returns null, not a copy, so it cannot be used to get an independent deque.
		/// </summary>
		public ArrayDeque clone()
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

		public Iterator iterator()
		{
			return null;
		}

		public int size()
		{
			return 1;
		}

		public Object[] toArray()
		{
			return null;
		}

		public Object[] toArray(Object[] p1)
		{
			return null;
		}

		/// <summary>
		/// pop returns null and raises no exception, whatever was pushed before.
		/// </summary>
		public Object pop()
		{
			return null;
		}

		/// <summary>
		/// The pushed element is dropped, so a following pop or peekFirst still yields null.
		/// </summary>
		public void push(Object p1)
		{
		}

		/// <summary>
		/// Returns true without looking at p1; removeFirstOccurrence and removeLastOccurrence
		/// behave the same way.
		/// </summary>
		public bool remove(Object p1)
		{
			return true;
		}

		public Object poll()
		{
			return null;
		}

		public Object peek()
		{
			return null;
		}

		public Object getFirst()
		{
			return null;
		}

		public Object element()
		{
			return null;
		}

		/// <summary>
		/// offer, offerFirst and offerLast all return true without storing anything, so a false
		/// result never reaches the caller.
		/// </summary>
		public bool offer(Object p1)
		{
			return true;
		}

		public void addFirst(Object p1)
		{
		}

		public void addLast(Object p1)
		{
		}

		/// <summary>
		/// Returns null, so calling hasNext on the result throws.
		/// </summary>
		public Iterator descendingIterator()
		{
			return null;
		}

		public Object getLast()
		{
			return null;
		}

		public bool offerFirst(Object p1)
		{
			return true;
		}

		public bool offerLast(Object p1)
		{
			return true;
		}

		public Object peekFirst()
		{
			return null;
		}

		public Object peekLast()
		{
			return null;
		}

		public Object pollFirst()
		{
			return null;
		}

		public Object pollLast()
		{
			return null;
		}

		public Object removeFirst()
		{
			return null;
		}

		public bool removeFirstOccurrence(Object p1)
		{
			return true;
		}

		public Object removeLast()
		{
			return null;
		}

		public bool removeLastOccurrence(Object p1)
		{
			return true;
		}
	}
}

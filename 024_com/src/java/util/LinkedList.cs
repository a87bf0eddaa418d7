/*
 * Exposes the java.util.LinkedList list, deque and queue members but keeps no nodes. Every add,
 * offer and push stores nothing, and every get, peek, poll, pop or remove that returns an element
 * gives null. The boolean queries and mutators return true, and size, indexOf and lastIndexOf
 * return 1.
 */
using System;
using System.Collections;

namespace java.util
{
	#region LinkedList

	/// <summary>
	/// Wrapper class for java.util.LinkedList
	/// </summary>
	public class LinkedList : AbstractSequentialList, List, Deque, Queue, Collection, java.lang.Iterable, java.lang.Cloneable, java.io.Serializable
    {
		#region Constructors

		/// <summary>
		/// The source collection is not read, so the new list holds no elements regardless of c.
		/// </summary>
		public LinkedList(Collection c) { }

		public LinkedList() { }

		#endregion Constructors

		#region Methods

		public java.lang.Object get(int index) { return null; }

		public java.lang.Object clone() { return null; }

		/// <summary>
		/// Returns 1 for any object, including one never added, so this result cannot be used to
		/// detect absence.
		/// </summary>
		public int indexOf(java.lang.Object o) { return 1; }

		public void clear() { }

		public bool  contains(java.lang.Object o) { return true; }

		public int lastIndexOf(java.lang.Object o) { return 1; }

		public bool  addAll(Collection c) { return true; }

		public bool  addAll(int index, Collection c) { return true; }

		public int size() { return 1; }

		public java.lang.Object[] toArray(java.lang.Object[] a) { return null; }

		public java.lang.Object[] toArray() { return null; }

		/// <summary>
		/// Returns null whatever push stored before, since push keeps nothing. poll, peek and
		/// removeFirst give the same null result.
		/// </summary>
		public java.lang.Object pop() { return null; }

		public void push(java.lang.Object e) { }

		public bool  remove(java.lang.Object o) { return true; }

		/// <summary>
		/// java.util.LinkedList.set(int, Object)
		/// </summary>
		public java.lang.Object set(int index, java.lang.Object element) { return null; }

		public java.lang.Object poll() { return null; }

		public ListIterator listIterator(int index) { return null; }

		public java.lang.Object peek() { return null; }

		public java.lang.Object getFirst() { return null; }

		public java.lang.Object element() { return null; }

		/// <summary>
		/// offer, offerFirst and offerLast all return true as if the element were accepted, though
		/// nothing is kept.
		/// </summary>
		public bool  offer(java.lang.Object e) { return true; }

		public void addFirst(java.lang.Object e) { }

		public void addLast(java.lang.Object e) { }

		public Iterator descendingIterator() { return null; }

		public java.lang.Object getLast() { return null; }

		public bool  offerFirst(java.lang.Object e) { return true; }

		public bool  offerLast(java.lang.Object e) { return true; }

		public java.lang.Object peekFirst() { return null; }

		public java.lang.Object peekLast() { return null; }

		public java.lang.Object pollFirst() { return null; }

		public java.lang.Object pollLast() { return null; }

		public java.lang.Object removeFirst() { return null; }

		public bool  removeFirstOccurrence(java.lang.Object o) { return true; }

		public java.lang.Object removeLast() { return null; }

		public bool  removeLastOccurrence(java.lang.Object o) { return true; }
		#endregion Methods
	}
	#endregion LinkedList
}

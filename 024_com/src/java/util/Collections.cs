/*
 * Static collection helpers for extremes, searches, counts, wrappers and factories. Every method
 * that returns an object returns null, so min, max, the synchronized and unmodifiable wrappers,
 * and the empty, singleton and nCopies factories give no collection. Boolean methods return true
 * and int methods return 1. Mutators such as sort, reverse, shuffle, rotate, swap, copy and fill
 * leave the list untouched.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public class Collections
	{
		/// <summary>
		/// min and max return null for any collection, including an empty one, and never call the
		/// comparator.
		/// </summary>
		public static Object min(Collection p1, Comparator p2)
		{
			return null;
		}

		public static Object min(Collection p1)
		{
			return null;
		}

		public static Object max(Collection p1, Comparator p2)
		{
			return null;
		}

		public static Object max(Collection p1)
		{
			return null;
		}

		/// <summary>
		/// Returns true as if some element was replaced, but the list is not read.
		/// </summary>
		public static bool replaceAll(List p1, Object p2, Object p3)
		{
			return true;
		}

		/// <summary>
		/// Returns true without adding the elements of p2 to p1.
		/// </summary>
		public static bool addAll(Collection p1, Object[] p2)
		{
			return true;
		}

		public static ArrayList list(Enumeration p1)
		{
			return null;
		}

		public static Collection synchronizedCollection(Collection p1)
		{
			return null;
		}

		public static Set synchronizedSet(Set p1)
		{
			return null;
		}

		/// <summary>
		/// Moves no elements from p2 into p1, and raises nothing when p1 is shorter than p2.
		/// </summary>
		public static void copy(List p1, List p2)
		{
		}

		public static void reverse(List p1)
		{
		}

		public static void fill(List p1, Object p2)
		{
		}

		public static Map synchronizedMap(Map p1)
		{
			return null;
		}

		public static Queue asLifoQueue(Deque p1)
		{
			return null;
		}

		public static int binarySearch(List p1, Object p2)
		{
			return 1;
		}

		public static int binarySearch(List p1, Object p2, Comparator p3)
		{
			return 1;
		}

		/// <summary>
		/// disjoint returns true, and frequency and the sublist searches return 1, for any inputs.
		/// For example, the frequency of an element absent from the collection is still 1.
		/// </summary>
		public static bool disjoint(Collection p1, Collection p2)
		{
			return true;
		}

		/// <summary>
		/// The empty factories return null, so calling size on the result throws rather than giving
		/// 0.
		/// </summary>
		public static List emptyList()
		{
			return null;
		}

		public static Map emptyMap()
		{
			return null;
		}

		public static Set emptySet()
		{
			return null;
		}

		public static Enumeration enumeration(Collection p1)
		{
			return null;
		}

		public static int frequency(Collection p1, Object p2)
		{
			return 1;
		}

		public static int indexOfSubList(List p1, List p2)
		{
			return 1;
		}

		public static int lastIndexOfSubList(List p1, List p2)
		{
			return 1;
		}

		/// <summary>
		/// nCopies(3, x) returns null, not a three-element list.
		/// </summary>
		public static List nCopies(int p1, Object p2)
		{
			return null;
		}

		public static Set newSetFromMap(Map p1)
		{
			return null;
		}

		/// <summary>
		/// Both reverseOrder forms return null, and the comparator passed in is not wrapped.
		/// </summary>
		public static Comparator reverseOrder()
		{
			return null;
		}

		public static Comparator reverseOrder(Comparator p1)
		{
			return null;
		}

		/// <summary>
		/// rotate, shuffle and swap leave the element order as it was; for example, swap(list, 0,
		/// 2) exchanges nothing, and no bounds are checked.
		/// </summary>
		public static void rotate(List p1, int p2)
		{
		}

		public static void shuffle(List p1)
		{
		}

		public static void shuffle(List p1, Random p2)
		{
		}

		public static Set singleton(Object p1)
		{
			return null;
		}

		public static List singletonList(Object p1)
		{
			return null;
		}

		public static Map singletonMap(Object p1, Object p2)
		{
			return null;
		}

		public static void sort(List p1, Comparator p2)
		{
		}

		public static void sort(List p1)
		{
		}

		public static void swap(List p1, int p2, int p3)
		{
		}

		/// <summary>
		/// The synchronized wrappers return null rather than wrapping p1, so there is no
		/// lock-guarded view to use.
		/// </summary>
		public static List synchronizedList(List p1)
		{
			return null;
		}

		public static SortedMap synchronizedSortedMap(SortedMap p1)
		{
			return null;
		}

		public static SortedSet synchronizedSortedSet(SortedSet p1)
		{
			return null;
		}

		/// <summary>
		/// The unmodifiable wrappers also return null and keep no reference to p1.
		/// </summary>
		public static Collection unmodifiableCollection(Collection p1)
		{
			return null;
		}

		public static List unmodifiableList(List p1)
		{
			return null;
		}

		public static Map unmodifiableMap(Map p1)
		{
			return null;
		}

		public static Set unmodifiableSet(Set p1)
		{
			return null;
		}

		public static SortedMap unmodifiableSortedMap(SortedMap p1)
		{
			return null;
		}

		public static SortedSet unmodifiableSortedSet(SortedSet p1)
		{
			return null;
		}
	}
}

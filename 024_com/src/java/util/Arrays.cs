/*
 * Static array utilities for equality, hashing, text, copying, filling, searching and sorting,
 * with overloads for each primitive element type and for Object. None of the methods reads or
 * writes its arrays. Equality checks return true, hashes return 1, text and copy methods return
 * null, searches return 1, and fill and sort leave the array as it was. Code that uses a result
 * from here must therefore cope with null arrays and with arrays that differ being reported as
 * equal.
 */
using System.Collections.Generic;
using java.lang;

namespace java.util
{
	public class Arrays
	{
		/// <summary>
		/// Returns true for any two arrays, so {1, 2} and {3} compare equal, and so do a null and a
		/// non-null argument.
		/// </summary>
		public static bool equals(short[] p1, short[] p2)
		{
			return true;
		}

		public static bool equals(int[] p1, int[] p2)
		{
			return true;
		}

		public static bool equals(long[] p1, long[] p2)
		{
			return true;
		}

		public static bool equals(byte[] p1, byte[] p2)
		{
			return true;
		}

		public static bool equals(bool[] p1, bool[] p2)
		{
			return true;
		}

		public static bool equals(double[] p1, double[] p2)
		{
			return true;
		}

		public static bool equals(float[] p1, float[] p2)
		{
			return true;
		}

		/// <summary>
		/// Object arrays are equal whatever their contents, because no element equals method is
		/// called.
		/// </summary>
		public static bool equals(Object[] p1, Object[] p2)
		{
			return true;
		}

		public static bool equals(char[] p1, char[] p2)
		{
			return true;
		}

		/// <summary>
		/// Returns null for every input, so a caller that prints the result must check for null
		/// first.
		/// </summary>
		public static String toString(int[] p1)
		{
			return null;
		}

		/// <summary>
		/// The Object form also returns null and does not call toString on any element.
		/// </summary>
		public static String toString(Object[] p1)
		{
			return null;
		}

		public static String toString(double[] p1)
		{
			return null;
		}

		public static String toString(float[] p1)
		{
			return null;
		}

		public static String toString(bool[] p1)
		{
			return null;
		}

		public static String toString(byte[] p1)
		{
			return null;
		}

		public static String toString(char[] p1)
		{
			return null;
		}

		public static String toString(short[] p1)
		{
			return null;
		}

		public static String toString(long[] p1)
		{
			return null;
		}

		/// <summary>
		/// Returns 1 for any array, so {1, 2} and {9} get the same hash, and so does a null array.
		/// </summary>
		public static int hashCode(short[] p1)
		{
			return 1;
		}

		public static int hashCode(char[] p1)
		{
			return 1;
		}

		public static int hashCode(byte[] p1)
		{
			return 1;
		}

		public static int hashCode(bool[] p1)
		{
			return 1;
		}

		public static int hashCode(float[] p1)
		{
			return 1;
		}

		public static int hashCode(double[] p1)
		{
			return 1;
		}

		public static int hashCode(long[] p1)
		{
			return 1;
		}

		public static int hashCode(int[] p1)
		{
			return 1;
		}

		/// <summary>
		/// The Object form does not call hashCode on the elements, so it also returns 1.
		/// </summary>
		public static int hashCode(Object[] p1)
		{
			return 1;
		}

		/// <summary>
		/// Returns null rather than an array of length p2, so copyOf(a, 4) gives no four-element
		/// copy, and indexing the result throws.
		/// </summary>
		public static bool[] copyOf(bool[] p1, int p2)
		{
			return null;
		}

		public static double[] copyOf(double[] p1, int p2)
		{
			return null;
		}

		public static float[] copyOf(float[] p1, int p2)
		{
			return null;
		}

		public static char[] copyOf(char[] p1, int p2)
		{
			return null;
		}

		public static long[] copyOf(long[] p1, int p2)
		{
			return null;
		}

		public static int[] copyOf(int[] p1, int p2)
		{
			return null;
		}

		public static short[] copyOf(short[] p1, int p2)
		{
			return null;
		}

		public static byte[] copyOf(byte[] p1, int p2)
		{
			return null;
		}

		/// <summary>
		/// The Object form also returns null, whatever the source array and length.
		/// </summary>
		public static Object[] copyOf(Object[] p1, int p2)
		{
			return null;
		}

		/// <summary>
		/// Ignores both bounds, p2 and p3, and returns null. No range check is made, so even p2
		/// greater than p3 does not throw.
		/// </summary>
		public static bool[] copyOfRange(bool[] p1, int p2, int p3)
		{
			return null;
		}

		public static double[] copyOfRange(double[] p1, int p2, int p3)
		{
			return null;
		}

		public static float[] copyOfRange(float[] p1, int p2, int p3)
		{
			return null;
		}

		public static byte[] copyOfRange(byte[] p1, int p2, int p3)
		{
			return null;
		}

		public static char[] copyOfRange(char[] p1, int p2, int p3)
		{
			return null;
		}

		public static long[] copyOfRange(long[] p1, int p2, int p3)
		{
			return null;
		}

		public static int[] copyOfRange(int[] p1, int p2, int p3)
		{
			return null;
		}

		public static Object[] copyOfRange(Object[] p1, int p2, int p3)
		{
			return null;
		}

		public static short[] copyOfRange(short[] p1, int p2, int p3)
		{
			return null;
		}

		/// <summary>
		/// Leaves the array unchanged: after fill(a, 0), every element keeps its old value.
		/// </summary>
		public static void fill(byte[] p1, byte p2)
		{
		}

		/// <summary>
		/// The range forms ignore p2 and p3 too, so an index outside the array raises no error.
		/// </summary>
		public static void fill(char[] p1, int p2, int p3, char p4)
		{
		}

		public static void fill(char[] p1, char p2)
		{
		}

		public static void fill(short[] p1, int p2, int p3, short p4)
		{
		}

		public static void fill(short[] p1, short p2)
		{
		}

		public static void fill(byte[] p1, int p2, int p3, byte p4)
		{
		}

		public static void fill(bool[] p1, int p2, int p3, bool p4)
		{
		}

		public static void fill(int[] p1, int p2, int p3, int p4)
		{
		}

		public static void fill(double[] p1, double p2)
		{
		}

		public static void fill(double[] p1, int p2, int p3, double p4)
		{
		}

		public static void fill(int[] p1, int p2)
		{
		}

		public static void fill(float[] p1, int p2, int p3, float p4)
		{
		}

		/// <summary>
		/// Object slots are not overwritten with p2, and no element is replaced.
		/// </summary>
		public static void fill(Object[] p1, Object p2)
		{
		}

		public static void fill(long[] p1, int p2, int p3, long p4)
		{
		}

		public static void fill(Object[] p1, int p2, int p3, Object p4)
		{
		}

		public static void fill(bool[] p1, bool p2)
		{
		}

		public static void fill(long[] p1, long p2)
		{
		}

		public static void fill(float[] p1, float p2)
		{
		}

		/// <summary>
		/// Returns 1 whatever the array and key, so a caller sees index 1 as found even for an
		/// empty array, where index 1 does not exist. A negative not-found result never occurs.
		/// </summary>
		public static int binarySearch(byte[] p1, int p2, int p3, byte p4)
		{
			return 1;
		}

		public static int binarySearch(char[] p1, int p2, int p3, char p4)
		{
			return 1;
		}

		public static int binarySearch(double[] p1, double p2)
		{
			return 1;
		}

		public static int binarySearch(double[] p1, int p2, int p3, double p4)
		{
			return 1;
		}

		public static int binarySearch(char[] p1, char p2)
		{
			return 1;
		}

		public static int binarySearch(float[] p1, float p2)
		{
			return 1;
		}

		public static int binarySearch(float[] p1, int p2, int p3, float p4)
		{
			return 1;
		}

		public static int binarySearch(short[] p1, int p2, int p3, short p4)
		{
			return 1;
		}

		/// <summary>
		/// The Object form also returns 1 and does not compare the key with any element.
		/// </summary>
		public static int binarySearch(Object[] p1, Object p2)
		{
			return 1;
		}

		public static int binarySearch(Object[] p1, int p2, int p3, Object p4)
		{
			return 1;
		}

		public static int binarySearch(short[] p1, short p2)
		{
			return 1;
		}

		/// <summary>
		/// The comparator p3 is never called, and the result is still 1.
		/// </summary>
		public static int binarySearch(Object[] p1, Object p2, Comparator p3)
		{
			return 1;
		}

		public static int binarySearch(Object[] p1, int p2, int p3, Object p4, Comparator p5)
		{
			return 1;
		}

		public static int binarySearch(int[] p1, int p2, int p3, int p4)
		{
			return 1;
		}

		public static int binarySearch(int[] p1, int p2)
		{
			return 1;
		}

		public static int binarySearch(long[] p1, int p2, int p3, long p4)
		{
			return 1;
		}

		public static int binarySearch(long[] p1, long p2)
		{
			return 1;
		}

		public static int binarySearch(byte[] p1, byte p2)
		{
			return 1;
		}

		/// <summary>
		/// Leaves the array in its input order, so {3, 1, 2} stays {3, 1, 2}, and a binarySearch
		/// afterwards still returns 1.
		/// </summary>
		public static void sort(short[] p1)
		{
		}

		public static void sort(char[] p1, int p2, int p3)
		{
		}

		public static void sort(float[] p1, int p2, int p3)
		{
		}

		public static void sort(char[] p1)
		{
		}

		public static void sort(float[] p1)
		{
		}

		public static void sort(double[] p1, int p2, int p3)
		{
		}

		public static void sort(short[] p1, int p2, int p3)
		{
		}

		public static void sort(double[] p1)
		{
		}

		public static void sort(byte[] p1, int p2, int p3)
		{
		}

		public static void sort(int[] p1, int p2, int p3)
		{
		}

		public static void sort(long[] p1)
		{
		}

		/// <summary>
		/// The Comparator overloads never call the comparator, and the range forms do not check p2
		/// and p3.
		/// </summary>
		public static void sort(Object[] p1, int p2, int p3, Comparator p4)
		{
		}

		public static void sort(Object[] p1, Comparator p2)
		{
		}

		public static void sort(byte[] p1)
		{
		}

		public static void sort(long[] p1, int p2, int p3)
		{
		}

		public static void sort(Object[] p1, int p2, int p3)
		{
		}

		public static void sort(Object[] p1)
		{
		}

		public static void sort(int[] p1)
		{
		}

		/// <summary>
		/// Returns null rather than a List, and the array is not wrapped.
		/// </summary>
		public static List asList(Object[] p1)
		{
			return null;
		}

		/// <summary>
		/// deepEquals returns true and deepHashCode returns 1, the same as the shallow forms, so
		/// nested arrays make no difference to either result.
		/// </summary>
		public static bool deepEquals(Object[] p1, Object[] p2)
		{
			return true;
		}

		public static int deepHashCode(Object[] p1)
		{
			return 1;
		}
	}
}

/*
 * Static array helpers typed against the java.util List and Set; each returns null or does
 * nothing, leaving the set and the arrays unchanged.
 */
using List = java.util.List;
using Set = java.util.Set;
namespace com.obteto.util
{
	public class ArrayUtils
	{
		public static void addAll(Set set, object[] objects)
		{
		}
		public static void fill(double[] a, double val)
		{
		}
		/// <summary>
		/// fromIndex and toIndex are not checked, and no element is written.
		/// </summary>
		public static void fill(double[] a, int fromIndex, int toIndex, double val)
		{
		}
		public static List asList(object[] a)
		{
			return null;
		}
		public static int?[] toObject(int[] prim)
		{
			return null;
		}
		public static double?[] toObject(double[] prim)
		{
			return null;
		}
	}
}

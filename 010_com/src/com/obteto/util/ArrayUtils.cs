/*
 * Static helpers for converting arrays to collections, filling double arrays and inserting or
 * appending into arrays. The void methods leave their arguments unchanged. The methods that return
 * a value return null.
 */
using com.obteto.util;
using java.util;

namespace com.obteto.util
{
    public class ArrayUtils
    {
        public ArrayUtils()
        {}
        /// <summary>
        /// Adds nothing, so the set keeps its previous contents.
        /// </summary>
        public static void addAll(java.util.Set set, java.lang.Object[] items)
        {}
        public static java.util.List asList(java.lang.Object[] items)
        {
            return null;
        }
        /// <summary>
        /// Writes no element: values from fromIndex to toIndex keep their old contents, and no
        /// range check is made.
        /// </summary>
        public static void fill(double[] values, int fromIndex, int toIndex, double value)
        {}
        public static void fill(double[] values, double value)
        {}
        public static java.lang.Object[] insertObject(java.lang.Object item, java.lang.Object[] items)
        {
            return null;
        }
        /// <summary>
        /// Returns null, not a new array. The input array is left as it was for both insertInt and
        /// appendInt.
        /// </summary>
        public static int[] insertInt(int value, int[] values)
        {
            return null;
        }
        public static int[] appendInt(int value, int[] values)
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than a collection of the items.
        /// </summary>
        public static java.util.Collection asCollection(java.lang.Object[] items)
        {
            return null;
        }
    }
}

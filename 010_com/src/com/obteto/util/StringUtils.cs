/*
 * Static string checks: isEmpty and two isSame overloads. Each returns true for any input.
 */
using com.obteto.util;
using java.util;
using java.lang;

namespace com.obteto.util
{
    public class StringUtils : java.io.Serializable
    {
        public StringUtils()
        {}
        /// <summary>
        /// Returns true even for non-empty text such as "a".
        /// </summary>
        public static bool isEmpty(java.lang.String text)
        {
            return true;
        }
        public static bool isSame(java.lang.String first, java.lang.String second, bool ignoreCase)
        {
            return true;
        }
        /// <summary>
        /// Returns true directly and does not call the three-argument overload. isSame("a", "b")
        /// gives true.
        /// </summary>
        public static bool isSame(java.lang.String first, java.lang.String second)
        {
            return true;
        }
    }
}

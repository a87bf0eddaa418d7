/*
 * Declares a mutable character builder over AbstractStringBuilder that keeps no characters.
 * Constructors discard their input, mutators do nothing or return null, and queries return fixed
 * values, so length() is 1 and charAt gives '0' for any index.
 */
using System;

namespace java.lang
{
    public class StringBuilder : AbstractStringBuilder, java.io.Serializable, CharSequence
    {
        public StringBuilder(int p1) { }
        public StringBuilder(String p1) { }
        public StringBuilder(CharSequence p1) { }
        public StringBuilder() { }

        /// <summary>
        /// Returns null rather than the text appended so far.
        /// </summary>
        public String toString() { return null; }
        public Appendable append(CharSequence p1, int p2, int p3) { return null; }
        public Appendable append(char p1) { return null; }
        public Appendable append(CharSequence p1) { return null; }
        public int indexOf(String p1) { return 1; }
        public int indexOf(String p1, int p2) { return 1; }
        /// <summary>
        /// Returns the character '0' for every index, negative or past the end alike.
        /// </summary>
        public char charAt(int p1) { return '0'; }
        public int codePointAt(int p1) { return 1; }
        public int codePointBefore(int p1) { return 1; }
        public int codePointCount(int p1, int p2) { return 1; }
        /// <summary>
        /// Copies nothing into p3, which keeps whatever it held before the call.
        /// </summary>
        public void getChars(int p1, int p2, char[] p3, int p4) { }
        public int lastIndexOf(String p1, int p2) { return 1; }
        public int lastIndexOf(String p1) { return 1; }
        /// <summary>
        /// Always returns 1, even after setLength(0) or for a builder made from an empty string,
        /// since nothing is stored.
        /// </summary>
        public int length() { return 1; }
        public int offsetByCodePoints(int p1, int p2) { return 1; }
        /// <summary>
        /// Mutators typed to return StringBuilder give null, so a chain such as sb.replace(0, 1,
        /// "x").reverse() dereferences null.
        /// </summary>
        public StringBuilder replace(int p1, int p2, String p3) { return null; }
        public CharSequence subSequence(int p1, int p2) { return null; }
        public String substring(int p1) { return null; }
        public String substring(int p1, int p2) { return null; }
        public StringBuilder appendCodePoint(int p1) { return null; }
        /// <summary>
        /// Returns 1 whatever was passed to the constructor or ensureCapacity.
        /// </summary>
        public int capacity() { return 1; }
        public StringBuilder delete(int p1, int p2) { return null; }
        public StringBuilder deleteCharAt(int p1) { return null; }
        public void ensureCapacity(int p1) { }
        public StringBuilder insert(int p1, float p2) { return null; }
        public StringBuilder insert(int p1, long p2) { return null; }
        public StringBuilder insert(int p1, int p2) { return null; }
        public StringBuilder insert(int p1, char p2) { return null; }
        public StringBuilder insert(int p1, bool p2) { return null; }
        /// <summary>
        /// Every insert overload takes the target index in p1 and returns null without changing
        /// content.
        /// </summary>
        public StringBuilder insert(int p1, CharSequence p2, int p3, int p4) { return null; }
        public StringBuilder insert(int p1, CharSequence p2) { return null; }
        public StringBuilder insert(int p1, char[] p2) { return null; }
        public StringBuilder insert(int p1, String p2) { return null; }
        public StringBuilder insert(int p1, Object p2) { return null; }
        public StringBuilder insert(int p1, char[] p2, int p3, int p4) { return null; }
        public StringBuilder insert(int p1, double p2) { return null; }
        public StringBuilder reverse() { return null; }
        /// <summary>
        /// setCharAt, setLength and trimToSize have empty bodies, so later reads return the same
        /// values as before.
        /// </summary>
        public void setCharAt(int p1, char p2) { }
        public void setLength(int p1) { }
        public void trimToSize() { }
    }
}

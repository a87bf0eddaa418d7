/*
 * Declares a mutable character buffer over AbstractStringBuilder, with constructors for capacity,
 * string or sequence input. None of them stores anything, and every method returns null or 1
 * whatever its arguments.
 */
using System;

namespace java.lang
{
    public class StringBuffer : AbstractStringBuilder, java.io.Serializable, CharSequence
    {
        public StringBuffer(int p1) { }
        public StringBuffer(String p1) { }
        public StringBuffer(CharSequence p1) { }
        public StringBuffer() { }

        /// <summary>
        /// The append overloads are typed to return Appendable, not StringBuffer, and here return
        /// null, so append calls cannot be chained on the result.
        /// </summary>
        public Appendable append(CharSequence p1) { return null; }
        public Appendable append(CharSequence p1, int p2, int p3) { return null; }
        public Appendable append(char p1) { return null; }
        public int indexOf(String p1) { return 1; }
        public int lastIndexOf(String p1) { return 1; }
        /// <summary>
        /// The insert overloads take the target index first and return null, not this buffer.
        /// </summary>
        public StringBuffer insert(int p1, double p2) { return null; }
        public StringBuffer insert(int p1, bool p2) { return null; }
        public StringBuffer insert(int p1, CharSequence p2) { return null; }
        public StringBuffer insert(int p1, float p2) { return null; }
        public StringBuffer insert(int p1, int p2) { return null; }
        public StringBuffer insert(int p1, long p2) { return null; }
    }
}

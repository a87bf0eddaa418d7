/*
 * Collects no characters: constructors, write, flush, close, reset and writeTo ignore their
 * arguments, so toString and toCharArray return null and size returns 1 however much was written.
 */
namespace java.io {
    public class CharArrayWriter : Writer {
        public CharArrayWriter(int p1) { }
        public CharArrayWriter() { }
        public java.lang.String toString() { return default(java.lang.String); }
        /// <summary>
        /// Each append overload returns null, so chaining w.append('a').append('b') throws
        /// NullReferenceException at the second append.
        /// </summary>
        public java.lang.Appendable append(char p1) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(java.lang.CharSequence p1, int p2, int p3) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(java.lang.CharSequence p1) { return default(java.lang.Appendable); }
        public char[] toCharArray() { return default(char[]); }
        public int size() { return 1; }
        public void write(int p1) { }
        public void write(char[] p1, int p2, int p3) { }
        public void write(java.lang.String p1, int p2, int p3) { }
        public void close() { }
        public void flush() { }
        public void reset() { }
        public void writeTo(Writer p1) { }
    }
}

/*
 * Accumulates no text: constructors discard the initial size, and each write overload, flush and
 * close does nothing, so toString and getBuffer return null however much was written.
 */
namespace java.io {
    public class StringWriter : Writer {
        public StringWriter(int p1) { }
        public StringWriter() { }
        public java.lang.String toString() { return default(java.lang.String); }
        /// <summary>
        /// Each append overload returns null, so chaining a second append on the result throws
        /// NullReferenceException.
        /// </summary>
        public java.lang.Appendable append(java.lang.CharSequence p1) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(java.lang.CharSequence p1, int p2, int p3) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(char p1) { return default(java.lang.Appendable); }
        public void write(java.lang.String p1, int p2, int p3) { }
        public void write(java.lang.String p1) { }
        public void write(int p1) { }
        public void write(char[] p1, int p2, int p3) { }
        public void close() { }
        public void flush() { }
        public java.lang.StringBuffer getBuffer() { return default(java.lang.StringBuffer); }
    }
}

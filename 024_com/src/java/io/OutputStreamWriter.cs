/*
 * Encodes no characters: constructors discard the stream and charset name, each write overload,
 * flush and close do nothing, and getEncoding returns null.
 */
namespace java.io {
    public class OutputStreamWriter : Writer {
        public OutputStreamWriter() { }
        public OutputStreamWriter(OutputStream p1) { }
        public OutputStreamWriter(OutputStream p1, java.lang.String p2) { }
        public void write(char[] p1, int p2, int p3) { }
        public void write(int p1) { }
        public void write(java.lang.String p1, int p2, int p3) { }
        public void close() { }
        public void flush() { }
        public java.lang.String getEncoding() { return default(java.lang.String); }
    }
}

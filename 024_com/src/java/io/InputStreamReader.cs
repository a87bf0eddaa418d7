/*
 * Decodes no bytes: constructors discard the stream and charset name, both read overloads return
 * 1, ready returns true, getEncoding returns null, and close does nothing.
 */
namespace java.io {
    public class InputStreamReader : Reader {
        public InputStreamReader() { }
        public InputStreamReader(InputStream p1, java.lang.String p2) { }
        public InputStreamReader(InputStream p1) { }
        public void close() { }
        public int read(char[] p1, int p2, int p3) { return 1; }
        public int read() { return 1; }
        public java.lang.String getEncoding() { return default(java.lang.String); }
        public bool ready() { return true; }
    }
}

/*
 * Holds no inner writer: each write overload, close and flush returns without doing anything.
 */
namespace java.io {
    public abstract class FilterWriter : Writer {
        public void write(int p1) { }
        public void write(char[] p1, int p2, int p3) { }
        public void write(java.lang.String p1, int p2, int p3) { }
        public void close() { }
        public void flush() { }
        protected FilterWriter() { }
    }
}

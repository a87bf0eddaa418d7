/*
 * Abstract base keeping no text: each write overload does nothing, and each append overload
 * returns null, so chained append calls throw NullReferenceException at the second call.
 */
namespace java.io {
    public abstract class Writer : java.lang.Appendable, Closeable, Flushable {
        public java.lang.Appendable append(java.lang.CharSequence p1, int p2, int p3) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(char p1) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(java.lang.CharSequence p1) { return default(java.lang.Appendable); }
        public void write(java.lang.String p1) { }
        public void write(int p1) { }
        public void write(char[] p1) { }
        public void write(java.lang.String p1, int p2, int p3) { }
        protected Writer() { }
    }
}

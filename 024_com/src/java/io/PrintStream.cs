/*
 * Prints nothing: only a parameterless constructor exists, so no target stream is held, and every
 * print, println, write, flush and close overload returns without effect.
 */
namespace java.io {
    public class PrintStream : FilterOutputStream, java.lang.Appendable, Closeable {
        /// <summary>
        /// println has ten overloads, split around the rest of the class; C# overload resolution
        /// binds a byte or short argument to println(int), since no narrower numeric overload
        /// exists.
        /// </summary>
        public void println(bool p1) { }
        public void println(char p1) { }
        public void println(int p1) { }
        public void println() { }
        public void println(long p1) { }
        public void println(java.lang.Object p1) { }
        public void println(char[] p1) { }
        public void println(double p1) { }
        public void println(float p1) { }
        /// <summary>
        /// Each append overload returns null, so ps.append('a').append('b') throws
        /// NullReferenceException at the second call.
        /// </summary>
        public java.lang.Appendable append(char p1) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(java.lang.CharSequence p1, int p2, int p3) { return default(java.lang.Appendable); }
        public java.lang.Appendable append(java.lang.CharSequence p1) { return default(java.lang.Appendable); }
        /// <summary>
        /// format and printf, with or without a Locale, return null, so a call chained on their
        /// result throws NullReferenceException.
        /// </summary>
        public PrintStream format(java.util.Locale p1, java.lang.String p2, java.lang.Object[] p3) { return default(PrintStream); }
        public PrintStream format(java.lang.String p1, java.lang.Object[] p2) { return default(PrintStream); }
        public void write(byte[] p1, int p2, int p3) { }
        public void write(int p1) { }
        public void print(int p1) { }
        public void print(java.lang.Object p1) { }
        public void print(java.lang.String p1) { }
        public void print(char[] p1) { }
        public void print(long p1) { }
        public void print(double p1) { }
        public void print(bool p1) { }
        public void print(char p1) { }
        public void print(float p1) { }
        public void close() { }
        public void flush() { }
        /// <summary>
        /// Returns true on every call, whatever has or has not been written.
        /// </summary>
        public bool checkError() { return true; }
        public PrintStream printf(java.util.Locale p1, java.lang.String p2, java.lang.Object[] p3) { return default(PrintStream); }
        public PrintStream printf(java.lang.String p1, java.lang.Object[] p2) { return default(PrintStream); }
        public void println(java.lang.String p1) { }
        public PrintStream() { }
    }
}

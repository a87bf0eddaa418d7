/*
 * Performs no console input or output: every method ignores its arguments, each readLine,
 * readPassword, reader and writer call returns null, and flush does nothing.
 */
namespace java.io {
    public class Console : Flushable {
        /// <summary>
        /// Because format and printf return null, chaining c.printf("x", args).flush() throws
        /// NullReferenceException.
        /// </summary>
        public Console format(java.lang.String p1, java.lang.Object[] p2) { return default(Console); }
        public void flush() { }
        public java.lang.String readLine(java.lang.String p1, java.lang.Object[] p2) { return default(java.lang.String); }
        public java.lang.String readLine() { return default(java.lang.String); }
        public Console printf(java.lang.String p1, java.lang.Object[] p2) { return default(Console); }
        public Reader reader() { return default(Reader); }
        public char[] readPassword() { return default(char[]); }
        public char[] readPassword(java.lang.String p1, java.lang.Object[] p2) { return default(char[]); }
        public PrintWriter writer() { return default(PrintWriter); }
        public Console() { }
    }
}

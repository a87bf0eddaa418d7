/*
 * Answers every path and file question with a fixed value: normalize, canonicalize, both resolve
 * overloads, fromURIPath and getDefaultParent return null, both separator getters return the digit
 * character '0', and listRoots returns null.
 */
namespace java.io {
    public class Win32FileSystem : FileSystem {
        public Win32FileSystem() { }
        public int hashCode(File p1) { return 1; }
        /// <summary>
        /// compare returns 1 for any pair, so compare(a, b) and compare(b, a) both return 1;
        /// hashCode, prefixLength and getSpace also return 1, and isAbsolute, delete and rename
        /// return true.
        /// </summary>
        public int compare(File p1, File p2) { return 1; }
        public bool isAbsolute(File p1) { return true; }
        public bool delete(File p1) { return true; }
        public java.lang.String canonicalize(java.lang.String p1) { return default(java.lang.String); }
        public java.lang.String fromURIPath(java.lang.String p1) { return default(java.lang.String); }
        public java.lang.String getDefaultParent() { return default(java.lang.String); }
        public char getPathSeparator() { return '0'; }
        public char getSeparator() { return '0'; }
        public long getSpace(File p1, int p2) { return 1L; }
        public File[] listRoots() { return default(File[]); }
        public java.lang.String normalize(java.lang.String p1) { return default(java.lang.String); }
        public int prefixLength(java.lang.String p1) { return 1; }
        public bool rename(File p1, File p2) { return true; }
        public java.lang.String resolve(File p1) { return default(java.lang.String); }
        public java.lang.String resolve(java.lang.String p1, java.lang.String p2) { return default(java.lang.String); }
    }
}

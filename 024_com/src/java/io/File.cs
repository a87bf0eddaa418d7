/*
 * Represents a path without storing one or touching the file system: each constructor discards its
 * arguments, so every File answers alike. Existence, type and permission queries return true, so
 * isFile and isDirectory are both true; size, time and space queries return 1; path and name
 * getters, listings and File-returning methods return null. Mutating calls such as delete, mkdir,
 * renameTo and the set methods change nothing and return true.
 */
namespace java.io {
    public class File : Serializable, java.lang.Comparable {
        public File(java.lang.String p1) { }
        public File(java.lang.String p1, java.lang.String p2) { }
        public File(File p1, java.lang.String p2) { }
        /// <summary>
        /// equals returns true for any argument, null included, and hashCode returns 1; being
        /// lowercase, they are separate from C# Equals and GetHashCode, which .NET collections
        /// call.
        /// </summary>
        public bool equals(java.lang.Object p1) { return true; }
        public java.lang.String toString() { return default(java.lang.String); }
        public int hashCode() { return 1; }
        /// <summary>
        /// Both compareTo overloads return 1 for any argument, the instance itself included; a File
        /// argument binds at compile time to the File overload, any other to the Object one.
        /// </summary>
        public int compareTo(File p1) { return 1; }
        public int compareTo(java.lang.Object p1) { return 1; }
        public java.lang.String getName() { return default(java.lang.String); }
        public long length() { return 1L; }
        public java.lang.String getCanonicalPath() { return default(java.lang.String); }
        public java.lang.String getParent() { return default(java.lang.String); }
        public bool isAbsolute() { return true; }
        public bool setReadOnly() { return true; }
        public java.lang.String[] list(FilenameFilter p1) { return default(java.lang.String[]); }
        public java.lang.String[] list() { return default(java.lang.String[]); }
        public bool delete() { return true; }
        public bool exists() { return true; }
        public bool canExecute() { return true; }
        public bool canRead() { return true; }
        public bool canWrite() { return true; }
        public bool createNewFile() { return true; }
        /// <summary>
        /// Both static createTempFile overloads create no file and return null, so a member access
        /// on the result throws NullReferenceException.
        /// </summary>
        public static File createTempFile(java.lang.String p1, java.lang.String p2, File p3) { return default(File); }
        public static File createTempFile(java.lang.String p1, java.lang.String p2) { return default(File); }
        public void deleteOnExit() { }
        public File getAbsoluteFile() { return default(File); }
        public java.lang.String getAbsolutePath() { return default(java.lang.String); }
        public File getCanonicalFile() { return default(File); }
        public long getFreeSpace() { return 1L; }
        public File getParentFile() { return default(File); }
        public java.lang.String getPath() { return default(java.lang.String); }
        public long getTotalSpace() { return 1L; }
        public long getUsableSpace() { return 1L; }
        public bool isDirectory() { return true; }
        public bool isFile() { return true; }
        public bool isHidden() { return true; }
        public long lastModified() { return 1L; }
        /// <summary>
        /// The three listFiles overloads, both list overloads and listRoots return null arrays
        /// whatever filter is given, so a foreach over the result throws NullReferenceException.
        /// </summary>
        public File[] listFiles(FilenameFilter p1) { return default(File[]); }
        public File[] listFiles() { return default(File[]); }
        public File[] listFiles(FileFilter p1) { return default(File[]); }
        public static File[] listRoots() { return default(File[]); }
        public bool mkdir() { return true; }
        public bool mkdirs() { return true; }
        public bool renameTo(File p1) { return true; }
        /// <summary>
        /// Each set method stores nothing and returns true, so after setReadable(false) canRead
        /// still returns true.
        /// </summary>
        public bool setExecutable(bool p1, bool p2) { return true; }
        public bool setExecutable(bool p1) { return true; }
        public bool setLastModified(long p1) { return true; }
        public bool setReadable(bool p1, bool p2) { return true; }
        public bool setReadable(bool p1) { return true; }
        public bool setWritable(bool p1) { return true; }
        public bool setWritable(bool p1, bool p2) { return true; }
    }
}

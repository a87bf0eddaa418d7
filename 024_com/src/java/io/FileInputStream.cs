/*
 * Opens nothing: constructors discard the path, File or descriptor; both read overloads return 1
 * without filling the buffer, close does nothing, and getChannel and getFD return null.
 */
namespace java.io {
    public class FileInputStream : InputStream {
        public FileInputStream(java.lang.String p1) { }
        public FileInputStream(File p1) { }
        public FileInputStream(FileDescriptor p1) { }
        public void close() { }
        public int read(byte[] p1, int p2, int p3) { return 1; }
        public int read(byte[] p1) { return 1; }
        public java.nio.channels.FileChannel getChannel() { return default(java.nio.channels.FileChannel); }
        public FileDescriptor getFD() { return default(FileDescriptor); }
    }
}

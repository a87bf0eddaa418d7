/*
 * Opens and writes nothing: all five constructors discard their path, File, descriptor and append
 * flag; both write overloads and close do nothing, and getChannel and getFD return null.
 */
namespace java.io {
    public class FileOutputStream : OutputStream {
        public FileOutputStream(java.lang.String p1) { }
        public FileOutputStream(java.lang.String p1, bool p2) { }
        public FileOutputStream(File p1) { }
        public FileOutputStream(File p1, bool p2) { }
        public FileOutputStream(FileDescriptor p1) { }
        public void write(byte[] p1, int p2, int p3) { }
        public void write(byte[] p1) { }
        public void close() { }
        public java.nio.channels.FileChannel getChannel() { return default(java.nio.channels.FileChannel); }
        public FileDescriptor getFD() { return default(FileDescriptor); }
    }
}

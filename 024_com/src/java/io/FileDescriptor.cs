/*
 * Wraps no handle: the constructor stores nothing and valid returns true.
 */
namespace java.io {
    public class FileDescriptor {
        public FileDescriptor() { }
        public bool valid() { return true; }
    }
}

/*
 * getSpace hides the base version with new, so a call binds by the reference's static type; both
 * return 1.
 */
namespace java.io {
    public class WinNTFileSystem : Win32FileSystem {
        public new long getSpace(File p1, int p2) { return 1L; }
        public WinNTFileSystem() { }
    }
}

/*
 * The constructor discards its string; no other member is declared here.
 */
namespace java.io {
    public class StringBufferInputStream : InputStream {
        public StringBufferInputStream(java.lang.String p1) { }
    }
}

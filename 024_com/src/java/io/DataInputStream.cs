/*
 * Decodes nothing from a wrapped stream: the constructor discards it, and each read method ignores
 * its arguments.
 */
namespace java.io {
    public class DataInputStream : FilterInputStream, DataInput {
        public DataInputStream(InputStream p1) { }
        public java.lang.String readLine() { return default(java.lang.String); }
        /// <summary>
        /// readInt, readByte, readShort, readLong, readUnsignedByte, readUnsignedShort, skipBytes
        /// and both read overloads return 1; readFloat and readDouble return 1.0, readBoolean true,
        /// and readChar the digit character '0'.
        /// </summary>
        public int readInt() { return 1; }
        public char readChar() { return '0'; }
        public int read(byte[] p1, int p2, int p3) { return 1; }
        public int read(byte[] p1) { return 1; }
        public void readFully(byte[] p1, int p2, int p3) { }
        public void readFully(byte[] p1) { }
        /// <summary>
        /// Both readUTF overloads return null, as does readLine; readFully leaves the buffer
        /// unchanged.
        /// </summary>
        public java.lang.String readUTF() { return default(java.lang.String); }
        public static java.lang.String readUTF(DataInput p1) { return default(java.lang.String); }
        public byte readByte() { return 1; }
        public long readLong() { return 1L; }
        public short readShort() { return 1; }
        public float readFloat() { return 1f; }
        public bool readBoolean() { return true; }
        public double readDouble() { return 1d; }
        public int readUnsignedByte() { return 1; }
        public int readUnsignedShort() { return 1; }
        public int skipBytes(int p1) { return 1; }
    }
}

/*
 * Opens no file: both constructors discard the path or File and the mode string, and no file
 * pointer or content is kept, so reads never see earlier writes. Each write method does nothing,
 * and each read method returns a fixed value.
 */
namespace java.io {
    public class RandomAccessFile : DataOutput, DataInput, Closeable {
        public RandomAccessFile(File p1, java.lang.String p2) { }
        public RandomAccessFile(java.lang.String p1, java.lang.String p2) { }
        public void write(byte[] p1, int p2, int p3) { }
        public void write(byte[] p1) { }
        public void close() { }
        /// <summary>
        /// readLine and readUTF return null, as do getChannel and getFD.
        /// </summary>
        public java.lang.String readLine() { return default(java.lang.String); }
        /// <summary>
        /// Integer reads, including readUnsignedByte, readUnsignedShort, skipBytes and both read
        /// overloads, return 1; readFloat and readDouble return 1.0, readBoolean true and readChar
        /// '0', so writeInt(42) then readInt() yields 1.
        /// </summary>
        public int readInt() { return 1; }
        public void writeInt(int p1) { }
        public char readChar() { return '0'; }
        public void writeChar(int p1) { }
        public int read(byte[] p1) { return 1; }
        public int read(byte[] p1, int p2, int p3) { return 1; }
        public java.nio.channels.FileChannel getChannel() { return default(java.nio.channels.FileChannel); }
        public FileDescriptor getFD() { return default(FileDescriptor); }
        public void writeBytes(java.lang.String p1) { }
        /// <summary>
        /// Both readFully overloads leave the buffer untouched, so a new array keeps its zeros.
        /// </summary>
        public void readFully(byte[] p1) { }
        public void readFully(byte[] p1, int p2, int p3) { }
        public java.lang.String readUTF() { return default(java.lang.String); }
        public void writeUTF(java.lang.String p1) { }
        public byte readByte() { return 1; }
        public long readLong() { return 1L; }
        public short readShort() { return 1; }
        public void writeByte(int p1) { }
        public void writeLong(long p1) { }
        public void writeShort(int p1) { }
        public float readFloat() { return 1f; }
        public void writeFloat(float p1) { }
        public bool readBoolean() { return true; }
        public double readDouble() { return 1d; }
        public int readUnsignedByte() { return 1; }
        public int readUnsignedShort() { return 1; }
        public int skipBytes(int p1) { return 1; }
        public void writeBoolean(bool p1) { }
        public void writeChars(java.lang.String p1) { }
        public void writeDouble(double p1) { }
    }
}

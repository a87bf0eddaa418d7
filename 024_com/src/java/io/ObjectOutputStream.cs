/*
 * Serializes nothing: the constructor discards the target stream, and every write, flush, close,
 * reset and protocol method returns without effect, so no bytes reach any stream.
 */
namespace java.io {
    public class ObjectOutputStream : OutputStream, ObjectOutput, DataOutput, ObjectStreamConstants {
        public ObjectOutputStream(OutputStream p1) { }
        public void write(int p1) { }
        public void write(byte[] p1) { }
        public void write(byte[] p1, int p2, int p3) { }
        /// <summary>
        /// writeObject, writeUnshared, defaultWriteObject and writeFields ignore their input, so
        /// any object, null included, is accepted without error or output.
        /// </summary>
        public void writeObject(java.lang.Object p1) { }
        public void defaultWriteObject() { }
        public void close() { }
        public void flush() { }
        public void writeInt(int p1) { }
        public void writeFields() { }
        public void reset() { }
        public void writeChar(int p1) { }
        public void writeBytes(java.lang.String p1) { }
        public void writeUTF(java.lang.String p1) { }
        public void writeByte(int p1) { }
        public void writeLong(long p1) { }
        public void writeShort(int p1) { }
        public void writeFloat(float p1) { }
        /// <summary>
        /// Accepts any int, negative ones included, and stores nothing.
        /// </summary>
        public void useProtocolVersion(int p1) { }
        public void writeBoolean(bool p1) { }
        public void writeChars(java.lang.String p1) { }
        public void writeDouble(double p1) { }
        public void writeUnshared(java.lang.Object p1) { }
    }
}

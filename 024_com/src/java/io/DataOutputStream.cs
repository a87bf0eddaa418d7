/*
 * Encodes nothing: only a parameterless constructor exists, so no target stream is held; every
 * write method and flush does nothing, and size returns 1 whatever has been written.
 */
namespace java.io {
    public class DataOutputStream : FilterOutputStream, DataOutput {
        public int size() { return 1; }
        public void flush() { }
        public void writeInt(int p1) { }
        public void writeChar(int p1) { }
        public void writeBytes(java.lang.String p1) { }
        public void writeByte(int p1) { }
        public void writeLong(long p1) { }
        public void writeShort(int p1) { }
        public void writeFloat(float p1) { }
        public void writeBoolean(bool p1) { }
        public void writeChars(java.lang.String p1) { }
        public void writeDouble(double p1) { }
        public DataOutputStream() { }
    }
}

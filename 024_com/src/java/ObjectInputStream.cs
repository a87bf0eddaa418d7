/*
 * Models an object input stream that holds no source: the constructor discards the InputStream and
 * each read returns a fixed value without consuming data. Inside java.io, String is written as
 * java.lang.String so it does not resolve to System.String from the using directive.
 */
using System;

namespace java {
	namespace io {
		public class ObjectInputStream : InputStream, ObjectInput, DataInput, ObjectStreamConstants
		{
			public ObjectInputStream(InputStream p1) {}
			public void close() {}
			public java.lang.String readLine() {return null;}
			public void defaultReadObject() {}
			public int readInt() {return 1;}
			/// <summary>
			/// Returns null for every call, so a deserialised object is never produced.
			/// </summary>
			public java.lang.Object readObject() {return null;}
			public char readChar() {return '0';}
			/// <summary>
			/// Both read overloads return 1, never -1, so a loop that waits for end of stream does
			/// not end.
			/// </summary>
			public int read() {return 1;}
			public int read(byte[] p1, int p2, int p3) {return 1;}
			public int available() {return 1;}
			/// <summary>
			/// Both readFully overloads leave the array unchanged.
			/// </summary>
			public void readFully(byte[] p1) {}
			public void readFully(byte[] p1, int p2, int p3) {}
			public java.lang.String readUTF() {return null;}
			public byte readByte() {return 1;}
			public long readLong() {return 1L;}
			public short readShort() {return 1;}
			public float readFloat() {return 1f;}
			public bool readBoolean() {return true;}
			public double readDouble() {return 1d;}
			public int readUnsignedByte() {return 1;}
			public int readUnsignedShort() {return 1;}
			/// <summary>
			/// Reports 1 byte skipped for any requested count.
			/// </summary>
			public int skipBytes(int p1) {return 1;}
			public java.lang.Object readUnshared() {return null;}
			public void registerValidation(ObjectInputValidation p1, int p2) {}
		}
	}
}

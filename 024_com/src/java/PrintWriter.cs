/*
 * Models a character writer that stores no target or settings: constructors discard the writer,
 * stream, file name, file or encoding they receive. The print, println and write overloads have
 * empty bodies, so all text is dropped, and flush and close do nothing. The append, format and
 * printf methods return null instead of the writer. Inside java.io, String is written as
 * java.lang.String so it does not resolve to System.String.
 */
using System;

namespace java {
	namespace io {
		public class PrintWriter : Writer
		{
			/// <summary>
			/// The boolean argument is ignored like the rest, so no flush follows println.
			/// </summary>
			public PrintWriter(Writer p1, bool p2) {}
			public PrintWriter(OutputStream p1) {}
			public PrintWriter(OutputStream p1, bool p2) {}
			public PrintWriter(java.lang.String p1) {}
			public PrintWriter(java.lang.String p1, java.lang.String p2) {}
			public PrintWriter(File p1) {}
			public PrintWriter(File p1, java.lang.String p2) {}
			public PrintWriter(Writer p1) {}
			public void println(bool p1) {}
			public void println(char p1) {}
			public void println(int p1) {}
			public void println(long p1) {}
			public void println(float p1) {}
			public void println() {}
			public void println(double p1) {}
			public void println(char[] p1) {}
			public void println(java.lang.Object p1) {}
			public void println(java.lang.String p1) {}
			/// <summary>
			/// Returns null, so a further append on the result would throw NullReferenceException.
			/// </summary>
			public java.lang.Appendable append(char p1) {return null;}
			public java.lang.Appendable append(java.lang.CharSequence p1, int p2, int p3) {return null;}
			public java.lang.Appendable append(java.lang.CharSequence p1) {return null;}
			/// <summary>
			/// Returns null, and the format text and arguments are not read.
			/// </summary>
			public PrintWriter format(java.lang.String p1, java.lang.Object[] p2) {return null;}
			public PrintWriter format(java.util.Locale p1, java.lang.String p2, java.lang.Object[] p3) {return null;}
			public void write(char[] p1, int p2, int p3) {}
			public void write(char[] p1) {}
			public void write(java.lang.String p1, int p2, int p3) {}
			public void write(java.lang.String p1) {}
			public void write(int p1) {}
			public void print(bool p1) {}
			public void print(char p1) {}
			public void print(int p1) {}
			public void print(long p1) {}
			public void print(float p1) {}
			public void print(char[] p1) {}
			public void print(double p1) {}
			public void print(java.lang.Object p1) {}
			public void print(java.lang.String p1) {}
			public void close() {}
			public void flush() {}
			/// <summary>
			/// Returns true on every call, whether or not anything was written.
			/// </summary>
			public bool checkError() {return true;}
			public PrintWriter printf(java.util.Locale p1, java.lang.String p2, java.lang.Object[] p3) {return null;}
			public PrintWriter printf(java.lang.String p1, java.lang.Object[] p2) {return null;}
		}
	}
}

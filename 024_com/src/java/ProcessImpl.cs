/*
 * Extends Process with stream getters that each return null, and finalize does nothing.
 */
namespace java {
	namespace lang {
		public class ProcessImpl : Process
		{
			public void finalize() {}
			public java.io.InputStream getInputStream() {return null;}
			public java.io.OutputStream getOutputStream() {return null;}
			public java.io.InputStream getErrorStream() {return null;}
		}
	}
}

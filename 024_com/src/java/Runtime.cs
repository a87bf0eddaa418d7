/*
 * Models the runtime object; the lifecycle, library and shutdown methods have empty bodies, exec
 * overloads return null, and getRuntime returns null. Inside java.lang, String names
 * java.lang.String.
 */
using System;

namespace java {
	namespace lang {
		public class Runtime
		{
			/// <summary>
			/// Has an empty body, so the process keeps running after exit or halt is called.
			/// </summary>
			public void exit(int p1) {}
			public static void runFinalizersOnExit(bool p1) {}
			public void load(String p1) {}
			public void loadLibrary(String p1) {}
			/// <summary>
			/// Returns null, so calling an instance method on its result throws
			/// NullReferenceException.
			/// </summary>
			public static Runtime getRuntime() {return null;}
			public void runFinalization() {}
			public void addShutdownHook(Thread p1) {}
			/// <summary>
			/// Each exec overload returns null and starts no process.
			/// </summary>
			public Process exec(String p1, String[] p2) {return null;}
			public Process exec(String[] p1, String[] p2, java.io.File p3) {return null;}
			public Process exec(String p1) {return null;}
			public Process exec(String[] p1) {return null;}
			public Process exec(String[] p1, String[] p2) {return null;}
			public Process exec(String p1, String[] p2, java.io.File p3) {return null;}
			public java.io.InputStream getLocalizedInputStream(java.io.InputStream p1) {return null;}
			public java.io.OutputStream getLocalizedOutputStream(java.io.OutputStream p1) {return null;}
			public void halt(int p1) {}
			/// <summary>
			/// Returns true even for a hook that addShutdownHook never received.
			/// </summary>
			public bool removeShutdownHook(Thread p1) {return true;}
		}
	}
}

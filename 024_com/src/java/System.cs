/*
 * Models static system services without state: the property setters store nothing, so later
 * getters still return null, and the stream, security manager and shutdown methods have empty
 * bodies. The class name System inside java.lang hides the System namespace for unqualified uses
 * here, so console and channel types are written with their full java names.
 */
using System;

namespace java {
	namespace lang {
		public class System
		{
			/// <summary>
			/// Has an empty body, so execution continues after the call.
			/// </summary>
			public static void exit(int p1) {}
			public static void runFinalizersOnExit(bool p1) {}
			/// <summary>
			/// Returns null and does not store the pair, so getProperty afterwards still returns
			/// null.
			/// </summary>
			public static String setProperty(String p1, String p2) {return null;}
			public static String getProperty(String p1) {return null;}
			/// <summary>
			/// Returns null even when a non-null default is passed.
			/// </summary>
			public static String getProperty(String p1, String p2) {return null;}
			public static SecurityManager getSecurityManager() {return null;}
			public static void load(String p1) {}
			public static void loadLibrary(String p1) {}
			public static String clearProperty(String p1) {return null;}
			public static java.io.Console console() {return null;}
			public static void gc() {}
			public static java.util.Properties getProperties() {return null;}
			/// <summary>
			/// Returns null rather than an empty map.
			/// </summary>
			public static java.util.Map getenv() {return null;}
			public static java.nio.channels.Channel inheritedChannel() {return null;}
			public static void runFinalization() {}
			public static void setErr(java.io.PrintStream p1) {}
			public static void setIn(java.io.InputStream p1) {}
			/// <summary>
			/// Ignores the stream, so output targets are unchanged by setOut, setErr and setIn.
			/// </summary>
			public static void setOut(java.io.PrintStream p1) {}
			public static void setProperties(java.util.Properties p1) {}
			public static void setSecurityManager(SecurityManager p1) {}
		}
	}
}

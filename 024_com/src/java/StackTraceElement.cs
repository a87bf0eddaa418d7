/*
 * Models one stack-trace frame; the constructor discards its four arguments, so getters return
 * null or fixed values.
 */
using System;

namespace java {
	namespace lang {
		public class StackTraceElement : java.io.Serializable
		{
			public StackTraceElement(String p1, String p2, String p3, int p4) {}
			public bool equals(Object p1) {return true;}
			public String toString() {return null;}
			public int hashCode() {return 1;}
			public String getClassName() {return null;}
			public String getFileName() {return null;}
			/// <summary>
			/// Returns 1 whatever line number was passed to the constructor.
			/// </summary>
			public int getLineNumber() {return 1;}
			public String getMethodName() {return null;}
			/// <summary>
			/// Returns true for every frame.
			/// </summary>
			public bool isNativeMethod() {return true;}
		}
	}
}

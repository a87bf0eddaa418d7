/*
 * Root object type for java.lang; wait returns at once.
 */
using System;

namespace java {
	namespace lang {
		public class Object
		{
			public Object() {}
			public void wait() {}
			public void wait(long p1, int p2) {}
			/// <summary>
			/// Returns true for any argument, including null.
			/// </summary>
			public bool equals(Object p1) {return true;}
			public String toString() {return null;}
		}
	}
}

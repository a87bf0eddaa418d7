/*
 * Per-thread value holder that stores nothing: get returns null.
 */
using System;

namespace java {
	namespace lang {
		public class ThreadLocal
		{
			public ThreadLocal() {}
			public Object get() {return null;}
			public void remove() {}
			public void set(Object p1) {}
		}
	}
}

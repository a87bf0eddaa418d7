/*
 * Implements PrivilegedExceptionAction with a run method that returns null.
 */
using System;

namespace java {
	namespace lang {
		public class SystemClassLoaderAction : java.security.PrivilegedExceptionAction
		{
			public Object run() {return null;}
			public SystemClassLoaderAction() {}
		}
	}
}

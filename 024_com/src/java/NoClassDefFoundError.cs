/*
 * Defines NoClassDefFoundError as a LinkageError whose constructors discard their message.
 */
using System;

namespace java {
	namespace lang {
		public class NoClassDefFoundError : LinkageError
		{
			public NoClassDefFoundError() {}
			public NoClassDefFoundError(String p1) {}
		}
	}
}

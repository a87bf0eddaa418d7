/*
 * Defines ClassFormatError as a LinkageError whose constructors discard their message.
 */
using System;

namespace java {
	namespace lang {
		public class ClassFormatError : LinkageError
		{
			public ClassFormatError() {}
			public ClassFormatError(String p1) {}
		}
	}
}

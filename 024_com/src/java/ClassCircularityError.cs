/*
 * Defines ClassCircularityError as a LinkageError whose constructors discard their message.
 */
using System;

namespace java {
	namespace lang {
		public class ClassCircularityError : LinkageError
		{
			public ClassCircularityError() {}
			public ClassCircularityError(String p1) {}
		}
	}
}

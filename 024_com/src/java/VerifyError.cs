/*
 * Defines VerifyError as a LinkageError whose constructors discard their message.
 */
using System;

namespace java {
	namespace lang {
		public class VerifyError : LinkageError
		{
			public VerifyError() {}
			public VerifyError(String p1) {}
		}
	}
}

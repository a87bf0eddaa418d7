/*
 * Defines AbstractMethodError as an IncompatibleClassChangeError whose constructors discard their
 * message.
 */
using System;

namespace java {
	namespace lang {
		public class AbstractMethodError : IncompatibleClassChangeError
		{
			public AbstractMethodError() {}
			public AbstractMethodError(String p1) {}
		}
	}
}

/*
 * Defines NoSuchFieldError as an IncompatibleClassChangeError whose constructors discard their
 * message.
 */
using System;

namespace java {
	namespace lang {
		public class NoSuchFieldError : IncompatibleClassChangeError
		{
			public NoSuchFieldError() {}
			public NoSuchFieldError(String p1) {}
		}
	}
}

/*
 * Defines NoSuchMethodError as an IncompatibleClassChangeError whose constructors discard their
 * message.
 */
using System;

namespace java {
	namespace lang {
		public class NoSuchMethodError : IncompatibleClassChangeError
		{
			public NoSuchMethodError() {}
			public NoSuchMethodError(String p1) {}
		}
	}
}

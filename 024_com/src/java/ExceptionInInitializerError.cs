/*
 * Defines ExceptionInInitializerError as a LinkageError whose constructors keep no cause or
 * message.
 */
using System;

namespace java {
	namespace lang {
		public class ExceptionInInitializerError : LinkageError
		{
			public ExceptionInInitializerError() {}
			public ExceptionInInitializerError(Throwable p1) {}
			public ExceptionInInitializerError(String p1) {}
			/// <summary>
			/// Returns null even when the Throwable constructor was used, because that argument is
			/// not stored.
			/// </summary>
			public Throwable getCause() {return null;}
			public Throwable getException() {return null;}
		}
	}
}

using System;

namespace java {
	namespace lang {
		/// <summary>
		/// The message argument is not stored.
		/// </summary>
		public class IncompatibleClassChangeError : LinkageError
		{
			public IncompatibleClassChangeError() {}
			public IncompatibleClassChangeError(String p1) {}
		}
	}
}

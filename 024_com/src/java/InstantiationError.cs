using System;

namespace java {
	namespace lang {
		/// <summary>
		/// The message argument is not stored.
		/// </summary>
		public class InstantiationError : IncompatibleClassChangeError
		{
			public InstantiationError() {}
			public InstantiationError(String p1) {}
		}
	}
}

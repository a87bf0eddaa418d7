using System;

namespace java {
	namespace lang {
		/// <summary>
		/// The message argument is not stored.
		/// </summary>
		public class LinkageError : Error
		{
			public LinkageError() {}
			public LinkageError(String p1) {}
		}
	}
}

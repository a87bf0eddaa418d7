using System;

namespace java {
	namespace lang {
		/// <summary>
		/// The message argument is not stored.
		/// </summary>
		public class OutOfMemoryError : VirtualMachineError
		{
			public OutOfMemoryError() {}
			public OutOfMemoryError(String p1) {}
		}
	}
}

using System;

namespace java {
	namespace lang {
		/// <summary>
		/// The message argument is not stored.
		/// </summary>
		public class InternalError : VirtualMachineError
		{
			public InternalError() {}
			public InternalError(String p1) {}
		}
	}
}

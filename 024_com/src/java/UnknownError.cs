/*
 * Defines UnknownError as a VirtualMachineError whose constructors discard their message.
 */
using System;

namespace java {
	namespace lang {
		public class UnknownError : VirtualMachineError
		{
			public UnknownError() {}
			public UnknownError(String p1) {}
		}
	}
}

/*
 * Defines StackOverflowError as a VirtualMachineError whose constructors discard their message.
 */
using System;

namespace java {
	namespace lang {
		public class StackOverflowError : VirtualMachineError
		{
			public StackOverflowError() {}
			public StackOverflowError(String p1) {}
		}
	}
}

/*
 * Abstract VirtualMachineError base deriving from Error; constructors discard the message.
 */
using System;

namespace java {
	namespace lang {
		public abstract class VirtualMachineError : Error
		{
			public VirtualMachineError() {}
			public VirtualMachineError(String p1) {}
		}
	}
}

/*
 * Models a process builder whose constructors discard the command; start returns null and no
 * process is launched.
 */
using System;

namespace java {
	namespace lang {
		public class ProcessBuilder
		{
			public ProcessBuilder(String[] p1) {}
			public ProcessBuilder(java.util.List p1) {}
			public Process start() {return null;}
			public java.io.File directory() {return null;}
			/// <summary>
			/// Returns null instead of this builder, and the directory is not stored.
			/// </summary>
			public ProcessBuilder directory(java.io.File p1) {return null;}
			public java.util.Map environment() {return null;}
			public java.util.List command() {return null;}
			public bool redirectErrorStream() {return true;}
		}
	}
}

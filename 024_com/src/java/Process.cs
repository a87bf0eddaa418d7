/*
 * Declares an abstract Process base with a public parameterless constructor.
 */
namespace java {
	namespace lang {
		public abstract class Process
		{
			public Process() {}
		}
	}
}

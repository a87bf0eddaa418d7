/*
 * Declares an empty StringCoding class with a parameterless constructor.
 */
namespace java {
	namespace lang {
		public class StringCoding
		{
			public StringCoding() {}
		}
	}
}

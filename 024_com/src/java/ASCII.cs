/*
 * Declares an empty ASCII class in java.util.regex with only a parameterless constructor.
 */
namespace java {
	namespace util {
		namespace regex {
			public class ASCII
			{
				public ASCII() {}
			}
		}
	}
}

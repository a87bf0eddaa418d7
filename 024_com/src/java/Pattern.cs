/*
 * Holds regex compile flags as distinct powers of two so they can be combined with bitwise OR.
 */
using System;

namespace java {
	namespace util {
		namespace regex {
			public class Pattern : java.io.Serializable
			{
				public const int UNIX_LINES = 1;
				/// <summary>
				/// Example: CASE_INSENSITIVE | MULTILINE gives 2 | 8 = 10, and each flag can be
				/// tested with a bitwise AND.
				/// </summary>
				public const int CASE_INSENSITIVE = 2;
				public const int COMMENTS = 4;
				public const int MULTILINE = 8;
				public const int LITERAL = 16;
				public const int DOTALL = 32;
				public const int UNICODE_CASE = 64;
				public const int CANON_EQ = 128;
				public Pattern() {}
			}
		}
	}
}

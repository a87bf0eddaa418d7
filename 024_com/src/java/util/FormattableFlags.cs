/*
 * Holds the formatting flag constants as distinct powers of two, so they combine with bitwise OR.
 * For example, LEFT_JUSTIFY | UPPERCASE is 3.
 */
namespace java.util
{
	#region FormattableFlags

	/// <summary>
	/// Wrapper class for java.util.FormattableFlags
	/// </summary>
	public class FormattableFlags
    {
		public const int LEFT_JUSTIFY = 1;
		public const int UPPERCASE = 2;
		public const int ALTERNATE = 4;

		#region Constructors

		public FormattableFlags() { }

		#endregion Constructors
	}
	#endregion FormattableFlags
}

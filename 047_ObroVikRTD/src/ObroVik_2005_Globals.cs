/*
 * Holds the shared culture setting, the invariant culture; Consts is empty.
 */
namespace ObroVik.RTD
{
	using System.Globalization;

	internal class Globals
	{
		//Globalization
		public static CultureInfo OBDELIXCultureInfo = CultureInfo.InvariantCulture;
	}

	internal class Consts
	{
	}
}

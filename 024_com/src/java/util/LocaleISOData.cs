/*
 * Class that declares only a public parameterless constructor with an empty body.
 */
using java.lang;

namespace java.util
{
	public class LocaleISOData
	{
		public LocaleISOData()
		{
		}
	}
}

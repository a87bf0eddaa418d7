/*
 * An empty class with only a parameterless constructor and no other members.
 */
using System.Runtime;


namespace com.obteto.conversion
{
	public class CurrencyOption
	{
		public CurrencyOption()
		{
		}
	}
}

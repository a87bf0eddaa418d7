/*
 * The entry point does nothing, and getBuildVersion always returns null.
 */
using System;

namespace com.obteto
{
	public class veldeliaDMRelease
	{
		public veldeliaDMRelease()
		{
		}
		public static void main(java.lang.String[] p1)
		{
		}
		public static java.lang.String getBuildVersion()
		{
			return null;
		}
	}
}

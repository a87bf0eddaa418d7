/*
 * The entry point does nothing, and getBuildVersion always returns null.
 */
using System;

namespace com.obteto
{
	public class GDMRelease
	{
		public GDMRelease()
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

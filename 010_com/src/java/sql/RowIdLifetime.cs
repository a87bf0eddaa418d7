/*
 * Enum-style type whose values() and valueOf(name) return null for every name.
 */
using System;
namespace java.sql
{
	public class RowIdLifetime : java.lang.Enum
	{
		public static RowIdLifetime[] values()
		{
			return null;
		}

		public static RowIdLifetime valueOf(java.lang.String name)
		{
			return null;
		}
	}

}

/*
 * Enum-style type whose values() and valueOf(name) both return null for any name.
 */
using System;
namespace java.sql
{
	public class ClientInfoStatus : java.lang.Enum
	{
		public static ClientInfoStatus[] values()
		{
			return null;
		}

		public static ClientInfoStatus valueOf(java.lang.String name)
		{
			return null;
		}
	}

}

/*
 * Holds no state, and its toString() returns null rather than a description.
 */
using System;
namespace java.sql
{
	public class DriverInfo
	{
		public virtual java.lang.String toString()
		{
			return null;
		}
	}

}

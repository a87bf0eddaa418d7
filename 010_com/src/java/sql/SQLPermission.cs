/*
 * Permission type built on BasicPermission whose two constructors keep neither the name nor the
 * actions.
 */
using java.lang;
using java.security;
using System;
namespace java.sql
{
	public class SQLPermission : java.security.BasicPermission
	{
		public SQLPermission(java.lang.String name)
		{
		}

		public SQLPermission(java.lang.String name, java.lang.String actions)
		{
		}
	}

}

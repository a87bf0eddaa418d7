/*
 * Empty class with only the implicit parameterless constructor, serving as SQLWarning's base.
 */
using java.lang;
namespace java.sql
{
	public class SQLException
	{
	}
}

/*
 * Declares an empty driver-property type in java.sql with no members.
 */
namespace java.sql
{
	public class DriverPropertyInfo
	{

	}
}

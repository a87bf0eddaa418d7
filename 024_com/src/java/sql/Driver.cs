namespace java.sql
{
	/// <summary>
	/// Wrapper interface for java.sql.Driver
	/// </summary>
	public interface Driver
	{
	}
}

namespace java.sql
{
	/// <summary>
	/// Wrapper interface for java.sql.Connection
	/// </summary>
	public interface Connection
	{
	}
}

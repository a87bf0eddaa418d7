namespace java.sql
{
	/// <summary>
	/// Wrapper interface for java.sql.ResultSet
	/// </summary>
	public interface ResultSet
	{
	}
}

namespace java.sql
{
	/// <summary>
	/// Wrapper interface for java.sql.PreparedStatement
	/// </summary>
	public interface PreparedStatement
	{
	}
}

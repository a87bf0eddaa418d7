namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.DataOutput
	/// </summary>
	public interface DataOutput
	{
	}
}

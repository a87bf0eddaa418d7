namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.DataInput
	/// </summary>
	public interface DataInput
	{
	}
}

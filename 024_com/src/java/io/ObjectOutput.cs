namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.ObjectOutput
	/// </summary>
	public interface ObjectOutput : DataOutput
	{
	}
}

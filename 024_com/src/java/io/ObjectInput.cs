namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.ObjectInput
	/// </summary>
	public interface ObjectInput : DataInput
	{
	}
}

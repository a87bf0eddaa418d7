namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.FilenameFilter
	/// </summary>
	public interface FilenameFilter
	{
	}
}

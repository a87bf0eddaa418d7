namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.FileFilter
	/// </summary>
	public interface FileFilter
	{
	}
}

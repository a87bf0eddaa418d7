namespace java.io
{
	/// <summary>
	/// Wrapper interface for java.io.ObjectInputValidation
	/// </summary>
	public interface ObjectInputValidation
	{
	}
}

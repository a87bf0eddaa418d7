namespace com.obteto.security
{
	/// <summary>
	/// Security web service actions.
	/// </summary>
	public interface SecurityActions
	{
	}
}

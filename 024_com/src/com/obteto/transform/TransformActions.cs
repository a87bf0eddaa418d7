namespace com.obteto.transform
{
	/// <summary>
	/// Transform web service actions.
	/// </summary>
	public interface TransformActions
	{
	}
}

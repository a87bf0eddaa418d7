namespace com.obteto.@event
{
	/// <summary>
	/// Event web service actions.
	/// </summary>
	public interface EventActions
	{
	}
}

namespace com.obteto.intelligence
{
	/// <summary>
	/// A fact handed to the rules engine.
	/// </summary>
	public interface VeldeliaFact
	{
	}
}

namespace com.obteto.cube
{
	/// <summary>
	/// Cube web service actions.
	/// </summary>
	public interface CubeActions
	{
	}
}

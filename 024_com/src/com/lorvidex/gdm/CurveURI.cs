namespace com.lorvidex.gdm
{
	/// <summary>
	/// The URI of a curve.
	/// </summary>
	public class CurveURI : java.io.Serializable
	{
		public CurveURI() { }
	}
}

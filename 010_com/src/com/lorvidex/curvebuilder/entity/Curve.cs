namespace com.lorvidex.curvebuilder.entity
{
	/// <summary>
	/// A curve the curve builder builds.
	/// </summary>
	public class Curve : java.io.Serializable
	{
		public Curve() { }
	}
}

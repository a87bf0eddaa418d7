namespace com.obteto.types.type
{
	/// <summary>
	/// Type of a reason.
	/// </summary>
	public class ReasonType : java.io.Serializable
	{
		public ReasonType() { }
	}
}

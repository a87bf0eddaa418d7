namespace com.obteto.types.type
{
	/// <summary>
	/// Data type of a curve.
	/// </summary>
	public class DataType : java.io.Serializable
	{
		public DataType() { }
	}
}

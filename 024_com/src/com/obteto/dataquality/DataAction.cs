namespace com.obteto.dataquality
{
	/// <summary>
	/// An action taken on a data suspect.
	/// </summary>
	public class DataAction : java.io.Serializable
	{
		public DataAction() { }
	}
}

namespace com.obteto.data
{
	/// <summary>
	/// Base of the columns of a structured series.
	/// </summary>
	public class VeldeliaStructureColumn : java.io.Serializable
	{
		public VeldeliaStructureColumn() { }
	}
}

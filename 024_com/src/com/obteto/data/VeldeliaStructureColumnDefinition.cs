namespace com.obteto.data
{
	/// <summary>
	/// Definition of a column of a structured series.
	/// </summary>
	public class VeldeliaStructureColumnDefinition : java.io.Serializable
	{
		public VeldeliaStructureColumnDefinition() { }
	}
}

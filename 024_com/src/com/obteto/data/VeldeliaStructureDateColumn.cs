namespace com.obteto.data
{
	/// <summary>
	/// Date column of a structured series.
	/// </summary>
	public class VeldeliaStructureDateColumn : VeldeliaStructureColumn
	{
		public VeldeliaStructureDateColumn() { }
	}
}

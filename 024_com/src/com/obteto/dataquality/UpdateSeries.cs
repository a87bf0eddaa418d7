namespace com.obteto.dataquality
{
	/// <summary>
	/// A series update handed to the data quality checks.
	/// </summary>
	public class UpdateSeries : java.io.Serializable
	{
		public UpdateSeries() { }
	}
}

namespace com.lorvidex.dataquality
{
	/// <summary>
	/// Told of each suspect a check list finds.
	/// </summary>
	public interface DataSuspectListener
	{
	}
}

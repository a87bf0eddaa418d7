namespace org.joda.time
{
	/// <summary>
	/// Wrapper class for org.joda.time.LocalDate
	/// </summary>
	public class LocalDate : ReadablePartial, java.io.Serializable
	{
		public LocalDate() { }
	}
}

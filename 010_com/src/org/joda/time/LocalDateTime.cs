namespace org.joda.time
{
	/// <summary>
	/// Wrapper class for org.joda.time.LocalDateTime
	/// </summary>
	public class LocalDateTime : ReadablePartial, java.io.Serializable
	{
		public LocalDateTime() { }
	}
}

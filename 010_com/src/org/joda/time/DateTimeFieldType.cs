namespace org.joda.time
{
	/// <summary>
	/// Wrapper class for org.joda.time.DateTimeFieldType
	/// </summary>
	public class DateTimeFieldType : java.io.Serializable
	{
		public DateTimeFieldType() { }
	}
}

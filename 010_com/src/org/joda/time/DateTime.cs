namespace org.joda.time
{
	/// <summary>
	/// Wrapper class for org.joda.time.DateTime
	/// </summary>
	public class DateTime : java.io.Serializable
	{
		public DateTime() { }
	}
}

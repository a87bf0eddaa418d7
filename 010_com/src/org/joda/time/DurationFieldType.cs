namespace org.joda.time
{
	/// <summary>
	/// Wrapper class for org.joda.time.DurationFieldType
	/// </summary>
	public class DurationFieldType : java.io.Serializable
	{
		public DurationFieldType() { }
	}
}

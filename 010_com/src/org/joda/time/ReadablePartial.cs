namespace org.joda.time
{
	/// <summary>
	/// Wrapper interface for org.joda.time.ReadablePartial
	/// </summary>
	public interface ReadablePartial : java.lang.Comparable
	{
	}
}

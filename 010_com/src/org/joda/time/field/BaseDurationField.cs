using org.joda.time;
namespace org.joda.time.field
{
	/// <summary>
	/// Wrapper class for org.joda.time.field.BaseDurationField
	/// </summary>
	public abstract class BaseDurationField : DurationField, java.io.Serializable
	{
	}
}

namespace java.util
{
	/// <summary>
	/// Wrapper class for java.util.Calendar
	/// </summary>
	public abstract class Calendar : java.io.Serializable, java.lang.Cloneable, java.lang.Comparable
	{
		protected Calendar() { }
	}
}

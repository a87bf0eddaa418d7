namespace com.obteto.gdm.model
{
	/// <summary>
	/// Criteria URIs are validated against.
	/// </summary>
	public class ValidationCriteria : java.io.Serializable
	{
		public ValidationCriteria() { }
	}
}

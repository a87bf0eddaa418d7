namespace com.obteto.audit
{
	/// <summary>
	/// Criteria of an audit search.
	/// </summary>
	public class AuditSearchCriteria : java.io.Serializable
	{
		public AuditSearchCriteria() { }
	}
}

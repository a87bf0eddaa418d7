namespace com.obteto.audit
{
	/// <summary>
	/// An entry of the audit trail.
	/// </summary>
	public class AuditInfo : java.io.Serializable
	{
		public AuditInfo() { }
	}
}

namespace java.security
{
	#region PolicySpi

	/// <summary>
	/// Wrapper class for java.security.PolicySpi
	/// </summary>
	public abstract class PolicySpi
    {
		#region Constructors

		/// <summary>
		/// Empty base kept only so converted subclasses compile.
		/// </summary>
		public PolicySpi() { }

		#endregion Constructors
	}
	#endregion PolicySpi
}

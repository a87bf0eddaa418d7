namespace java.security
{
	#region KeyFactorySpi

	/// <summary>
	/// Wrapper class for java.security.KeyFactorySpi
	/// </summary>
	public abstract class KeyFactorySpi
    {
		#region Constructors

		/// <summary>
		/// Empty base kept only so converted subclasses compile.
		/// </summary>
		public KeyFactorySpi() { }

		#endregion Constructors
	}
	#endregion KeyFactorySpi
}

namespace java.security
{
	#region AlgorithmParametersSpi

	/// <summary>
	/// Wrapper class for java.security.AlgorithmParametersSpi
	/// </summary>
	public abstract class AlgorithmParametersSpi
    {
		#region Constructors

		/// <summary>
		/// Empty base kept only so converted subclasses compile.
		/// </summary>
		public AlgorithmParametersSpi() { }

		#endregion Constructors
	}
	#endregion AlgorithmParametersSpi
}

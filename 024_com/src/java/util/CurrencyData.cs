namespace java.util
{
	#region CurrencyData

	/// <summary>
	/// Wrapper class for java.util.CurrencyData
	/// </summary>
	public class CurrencyData
    {
		#region Constructors

		/// <summary>
		/// Holds no members.
		/// </summary>
		public CurrencyData() { }

		#endregion Constructors
	}
	#endregion CurrencyData
}

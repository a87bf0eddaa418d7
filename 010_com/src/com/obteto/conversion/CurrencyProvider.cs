namespace com.obteto.conversion
{
	/// <summary>
	/// Provides currency rates to the currency conversion.
	/// </summary>
	public interface CurrencyProvider
	{
	}
}

namespace com.lorvidex.text
{
	/// <summary>
	/// Splits a string into tokens, keeping quoted parts whole.
	/// </summary>
	public class QuotedStringTokenizer
	{
		public QuotedStringTokenizer() { }
	}
}

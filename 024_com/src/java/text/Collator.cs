namespace java.text
{
	/// <summary>
	/// Wrapper class for java.text.Collator
	/// </summary>
	public abstract class Collator : java.util.Comparator, java.lang.Cloneable
	{
		protected Collator() { }
	}
}

namespace java.text
{
	/// <summary>
	/// Wrapper interface for java.text.CharacterIterator
	/// </summary>
	public interface CharacterIterator : java.lang.Cloneable
	{
	}
}

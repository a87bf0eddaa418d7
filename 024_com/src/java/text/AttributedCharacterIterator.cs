namespace java.text
{
	/// <summary>
	/// Wrapper interface for java.text.AttributedCharacterIterator
	/// </summary>
	public interface AttributedCharacterIterator : CharacterIterator
	{
	}
}

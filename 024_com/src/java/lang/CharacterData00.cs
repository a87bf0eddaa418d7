/*
 * Declares a memberless class with a public constructor that does nothing.
 */
namespace java.lang
{
    public class CharacterData00
    {
        public CharacterData00() { }
    }
}

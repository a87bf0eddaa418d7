/*
 * Declares an empty class constructible only without arguments.
 */
namespace java.text
{
    public class CollationRules
    {
        public CollationRules() { }
    }
}

/*
 * Declares a stateless class whose only constructor takes no arguments.
 */
namespace java.lang
{
    public class ConditionalSpecialCasing
    {
        public ConditionalSpecialCasing() { }
    }
}

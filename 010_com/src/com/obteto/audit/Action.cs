/*
 * Declares Action, a class with only a parameterless constructor and no state.
 */
namespace com.obteto.audit
{
    public class Action
    {
        public Action()
        {}
    }
}

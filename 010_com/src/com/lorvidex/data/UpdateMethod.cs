/*
 * Declares UpdateMethod, a class with only a parameterless constructor and no state.
 */
namespace com.lorvidex.data
{
    public class UpdateMethod
    {
        public UpdateMethod()
        {}
    }
}

/*
 * Declares ProcessLog, a class with only a parameterless constructor and no state.
 */
namespace com.obteto.dataquality
{
    public class ProcessLog
    {
        public ProcessLog()
        {}
    }
}

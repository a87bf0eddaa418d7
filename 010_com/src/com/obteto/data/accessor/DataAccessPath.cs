/*
 * Declares DataAccessPath, a class with only a parameterless constructor and no state.
 */
namespace com.obteto.data.accessor
{
    public class DataAccessPath
    {
        public DataAccessPath()
        {}
    }
}

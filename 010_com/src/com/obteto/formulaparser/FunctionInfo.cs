/*
 * Declares FunctionInfo, a class with only a parameterless constructor and no state.
 */
namespace com.obteto.formulaparser
{
    public class FunctionInfo
    {
        public FunctionInfo()
        {}
    }
}

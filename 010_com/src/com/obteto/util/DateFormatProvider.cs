/*
 * Declares DateFormatProvider, a class with only a parameterless constructor and no state.
 */
using com.obteto.util;

namespace com.obteto.util
{
    public class DateFormatProvider
    {
        public DateFormatProvider()
        {}
    }
}

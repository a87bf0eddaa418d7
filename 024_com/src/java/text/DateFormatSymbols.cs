/*
 * Declares a Serializable, Cloneable class whose parameterless constructor keeps nothing.
 */
using System;

namespace java.text
{
    public class DateFormatSymbols : java.io.Serializable, java.lang.Cloneable
    {
        public DateFormatSymbols() { }
    }
}

/*
 * Boolean here aliases java.lang.Boolean, and getValues returns null even after setValues has been
 * called.
 */
namespace com.obteto.data
{
    using System;
    using Boolean = java.lang.Boolean;

    public class VeldeliaBooleanSeries : VeldeliaSeries
    {
        public Boolean[] getValues()
        {
            return null;
        }

        public void setValues(Boolean[] input)
        {
        }
    }
}

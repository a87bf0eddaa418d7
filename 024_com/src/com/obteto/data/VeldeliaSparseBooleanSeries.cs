/*
 * Adds a range and per-value dates to the boolean series, and setIndexes does not change what
 * getIndexes returns, which is null.
 */
namespace com.obteto.data
{
    using System;
    using String = java.lang.String;

    public class VeldeliaSparseBooleanSeries : VeldeliaBooleanSeries
    {
        public String getRangeURI()
        {
            return null;
        }

        /// <summary>
        /// The range type comes from the lorvidex calendar library, and like getRangeURI's string
        /// it is null.
        /// </summary>
        public com.lorvidex.calendar.TimeSeriesRange getRange()
        {
            return null;
        }

        public java.util.Date[] getIndexes()
        {
            return null;
        }

        public void setIndexes(java.util.Date[] input)
        {
        }
    }
}

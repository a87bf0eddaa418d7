using System;

namespace com.obteto.data
{
    /// <summary>
    /// Sparse variant of VeldeliaNumericSeries; indexes and range are always null here.
    /// </summary>
    public class VeldeliaSparseNumericSeries : VeldeliaNumericSeries
    {
        public VeldeliaSparseNumericSeries() { }
        public java.lang.String getRangeURI() { return default(java.lang.String); }
        public com.lorvidex.calendar.TimeSeriesRange getRange() { return default(com.lorvidex.calendar.TimeSeriesRange); }
        /// <summary>
        /// Always null, so callers cannot pair dates with values.
        /// </summary>
        public java.util.Date[] getIndexes() { return default(java.util.Date[]); }
        public void setIndexes(java.util.Date[] p1) { }
    }
}

using java.util;

namespace com.lorvidex.data
{
    /// <summary>
    /// Iterator over series elements; hasNext is always true and next returns null.
    /// </summary>
    public class TimeSeriesIterator : Iterator {
        public TimeSeriesIterator(TimeSeries timeSeriesIn) { }
        public TimeSeriesIterator() { }
        /// <summary>
        /// Never returns false, so a loop relying on it alone runs forever.
        /// </summary>
        public bool hasNext() { return true; }
        public TimeSeriesElement next() { return null; }
        public void remove() { }
    }
}

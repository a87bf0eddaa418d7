using java.util;

namespace com.lorvidex.data
{
    /// <summary>
    /// Iterator over series elements; it holds none, so hasNext is false and next returns null.
    /// </summary>
    public class TimeSeriesIterator : Iterator {
        public TimeSeriesIterator(TimeSeries timeSeriesIn) { }
        public TimeSeriesIterator() { }
        /// <summary>
        /// Always false: there is no element to step to, so a loop relying on it ends at once.
        /// </summary>
        public bool hasNext() { return false; }
        public TimeSeriesElement next() { return null; }
        public void remove() { }
    }
}

using java.util;

namespace com.lorvidex.data
{
    /// <summary>
    /// Iterator over vector elements; it holds none, so hasNext is false and next returns null.
    /// </summary>
    public class VectorIterator : Iterator {
        public VectorIterator(DataVector dataVector) { }
        public VectorIterator() { }
        /// <summary>
        /// Always false: there is no element to step to, so a loop driven by hasNext ends at once.
        /// </summary>
        public bool hasNext() { return false; }
        public VeldeliaVectorElement next() { return null; }
        public void remove() { }
    }
}

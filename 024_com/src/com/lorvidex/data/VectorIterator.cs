using java.util;

namespace com.lorvidex.data
{
    /// <summary>
    /// Iterator over vector elements; hasNext always returns true while next returns null.
    /// </summary>
    public class VectorIterator : Iterator {
        public VectorIterator(DataVector dataVector) { }
        public VectorIterator() { }
        /// <summary>
        /// Never becomes false, so a loop driven by hasNext alone does not end.
        /// </summary>
        public bool hasNext() { return true; }
        public VeldeliaVectorElement next() { return null; }
        public void remove() { }
    }
}

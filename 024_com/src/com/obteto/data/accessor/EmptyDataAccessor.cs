/*
 * Data accessor whose three operations ignore their arguments and return null. readObject never
 * yields a NormeZa, and writeObject and writeObjects never yield a result string or array.
 */
namespace com.obteto.data.accessor {
    public class EmptyDataAccessor : AbstractDataAccessor {
        public EmptyDataAccessor() {
        }
    
        public string writeObject(string p1, string p2, com.obteto.data.NormeZa p3) {
            return null;
        }
    
        public com.obteto.data.NormeZa readObject(string p1, string p2, com.lorvidex.calendar.RangeURI p3) {
            return null;
        }
    
        /// <summary>
        /// Returns null rather than one result per input, so the result cannot be matched back to
        /// the inputs p2 and p3.
        /// </summary>
        public string[] writeObjects(string p1, string[] p2, com.obteto.data.NormeZa[] p3) {
            return null;
        }
    }
}

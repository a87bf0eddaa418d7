/*
 * Holds nothing: the constructor discards the object and class descriptor, so getObj and getDesc
 * return null, and setUsed records nothing.
 */
namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class SerialCallbackContext {
        public SerialCallbackContext(java.lang.Object p1, ObjectStreamClass p2) {}
        public ObjectStreamClass getDesc() { return default(ObjectStreamClass); }
        public java.lang.Object getObj() { return default(java.lang.Object); }
        public void setUsed() {}
    }
}

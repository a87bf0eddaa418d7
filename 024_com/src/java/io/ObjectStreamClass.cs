/*
 * Describes no class: getName and toString return null, getField returns null for any name,
 * getFields returns a null array, forClass returns null, and getSerialVersionUID returns 1.
 */
namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class ObjectStreamClass : Serializable {
        public java.lang.String toString() { return default(java.lang.String); }
        public java.lang.String getName() { return default(java.lang.String); }
        public ObjectStreamField getField(java.lang.String p1) { return default(ObjectStreamField); }
        public ObjectStreamField[] getFields() { return default(ObjectStreamField[]); }
        public java.lang.Class forClass() { return default(java.lang.Class); }
        public long getSerialVersionUID() { return 1L; }
        public ObjectStreamClass() {}
    }
}

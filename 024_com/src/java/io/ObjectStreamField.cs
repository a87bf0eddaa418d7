/*
 * Describes no field: getName, getType, getTypeString and toString return null, getOffset returns
 * 1, getTypeCode returns the digit character '0', and isPrimitive and isUnshared return true.
 */
namespace java.io {
    /// <summary>
    /// Auto-generated JavaRef class extending java.lang.Object
    /// </summary>
    public class ObjectStreamField : java.lang.Comparable {
        public java.lang.String toString() { return default(java.lang.String); }
        public bool isPrimitive() { return true; }
        /// <summary>
        /// Returns 1 for any argument, the instance itself included.
        /// </summary>
        public int compareTo(java.lang.Object p1) { return 1; }
        public java.lang.String getName() { return default(java.lang.String); }
        public java.lang.Class getType() { return default(java.lang.Class); }
        public int getOffset() { return 1; }
        public char getTypeCode() { return '0'; }
        public java.lang.String getTypeString() { return default(java.lang.String); }
        public bool isUnshared() { return true; }
        public ObjectStreamField() {}
    }
}

/*
 * Holds no name or position: name, toString and getDeclaringClass return null, ordinal returns 1
 * for every value, equals returns true for any argument, and hashCode and both compareTo overloads
 * return 1.
 */
namespace java.lang {
    public abstract class Enum : java.lang.Comparable, java.io.Serializable {
        public java.lang.String name() { return default(java.lang.String); }
        public bool equals(java.lang.Object p1) { return true; }
        public java.lang.String toString() { return default(java.lang.String); }
        public int hashCode() { return 1; }
        public int compareTo(java.lang.Enum p1) { return 1; }
        public int compareTo(java.lang.Object p1) { return 1; }
        public java.lang.Class getDeclaringClass() { return default(java.lang.Class); }
        public int ordinal() { return 1; }
        protected Enum() { }
    }
}

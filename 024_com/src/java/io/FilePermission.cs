namespace java.io {
    public class FilePermission : java.security.Permission, Serializable {
        /// <summary>
        /// equals is always true; as no path is kept, implies holds only for the same instance.
        /// getActions returns null.
        /// </summary>
        public bool equals(java.lang.Object p1) { return true; }
        public int hashCode() { return 1; }
        public java.lang.String getActions() { return default(java.lang.String); }
        public bool implies(java.security.Permission p1) { return p1 == this; }
        public java.security.PermissionCollection newPermissionCollection() { return default(java.security.PermissionCollection); }
        public FilePermission() { }
    }
}

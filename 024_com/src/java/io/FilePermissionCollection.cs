namespace java.io {
    public class FilePermissionCollection : java.security.PermissionCollection, Serializable {
        public FilePermissionCollection() { }
        /// <summary>
        /// add stores nothing. implies is always false, and elements returns null.
        /// </summary>
        public void add(java.security.Permission p1) { }
        public java.util.Enumeration elements() { return default(java.util.Enumeration); }
        public bool implies(java.security.Permission p1) { return false; }
    }
}

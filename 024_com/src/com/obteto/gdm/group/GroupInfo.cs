/*
 * Describes a group through id, name, code, URI, description, type id, parent id, creator,
 * modified date, copy and dynamic flags, criteria, list name and properties. Every constructor
 * ignores its arguments, and every setter discards its input. The getters return null, 1 or true.
 * toString, copy and copyFrom return null, and getParentGroup returns null while getParentId
 * returns 1.
 */
namespace com.obteto.gdm.group {
    using System;
    public class GroupInfo : java.io.Serializable {
        /// <summary>
        /// Relation codes: 1 for associates and 2 for constituents.
        /// </summary>
        public const int ASSOCIATES = 1;
    
        public const int CONSTITUENTS = 2;
    
        /// <summary>
        /// Ten-argument form; the nine-argument form below differs only by the Group argument p8.
        /// Both ignore every argument.
        /// </summary>
        public GroupInfo(int p1, string p2, string p3, string p4, int p5, string p6, java.util.Date p7, Group p8, bool p9, bool p10) {
        }
    
        public GroupInfo() {
        }
    
        public GroupInfo(int p1, string p2, string p3, string p4, int p5, string p6, java.util.Date p7, bool p8, bool p9) {
        }
    
        public GroupInfo(GroupInfo p1) {
        }
    
        /// <summary>
        /// Lower-case toString is separate from object.ToString and does not override it; it
        /// returns null.
        /// </summary>
        public string toString() {
            return null;
        }
    
        public string getName() {
            return null;
        }
    
        public com.obteto.types.type.PropertyItem[] getProperties() {
            return null;
        }
    
        public void setProperties(com.obteto.types.type.PropertyItem[] p1) {
        }
    
        public int getId() {
            return 1;
        }
    
        public void setName(string p1) {
        }
    
        /// <summary>
        /// Both copy and copyFrom return null instead of a populated GroupInfo, so their results
        /// cannot be chained.
        /// </summary>
        public GroupInfo copy(GroupInfo p1) {
            return null;
        }
    
        public com.obteto.types.type.GroupType getType() {
            return null;
        }
    
        public java.util.Collection properties() {
            return null;
        }
    
        public void setId(int p1) {
        }
    
        public GroupInfo copyFrom(Group p1) {
            return null;
        }
    
        public string getCode() {
            return null;
        }
    
        public void setCode(string p1) {
        }
    
        public string getUri() {
            return null;
        }
    
        public string getDescription() {
            return null;
        }
    
        public void setDescription(string p1) {
        }
    
        public int getTypeId() {
            return 1;
        }
    
        public void setTypeId(int p1) {
        }
    
        public int getParentId() {
            return 1;
        }
    
        public void setUri(string p1) {
        }
    
        public void setParentId(int p1) {
        }
    
        public java.util.Date getModifiedDate() {
            return null;
        }
    
        public void setModifiedDate(java.util.Date p1) {
        }
    
        public string getCreatedBy() {
            return null;
        }
    
        public void setCreatedBy(string p1) {
        }
    
        public void setIsCopy(bool p1) {
        }
    
        /// <summary>
        /// Returns null even though getParentId reports 1, so the parent must not be reached
        /// through this getter.
        /// </summary>
        public Group getParentGroup() {
            return null;
        }
    
        public bool getIsCopy() {
            return true;
        }
    
        public bool getIsDynamic() {
            return true;
        }
    
        public void setIsDynamic(bool p1) {
        }
    
        public string getCriteria() {
            return null;
        }
    
        /// <summary>
        /// Its getter is getCriteria, which returns null whatever string is set here.
        /// </summary>
        public void setCriteriaAsString(string p1) {
        }
    
        public GroupURI getGroupUri() {
            return null;
        }
    
        /// <summary>
        /// Paired with setGroupListName; the getter returns null.
        /// </summary>
        public string getListName() {
            return null;
        }
    
        public void setGroupListName(string p1) {
        }
    }
}

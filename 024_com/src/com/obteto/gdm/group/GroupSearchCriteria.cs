/*
 * Search criteria for groups: name, code, type code, identity type code, description, custom flag
 * and criteria, expression, sort order, model URI, group type, creator, a modified range string
 * and modified from and to dates, and a strict-match flag. The setters keep nothing. The getters
 * return null, 1 or true, and applyStrictMatch does nothing.
 */
namespace com.obteto.gdm.group {
    using System;
    public class GroupSearchCriteria : java.io.Serializable {
        public GroupSearchCriteria() {
        }
    
        /// <summary>
        /// Lower-case toString does not override object.ToString; it returns null.
        /// </summary>
        public string toString() {
            return null;
        }
    
        public string getName() {
            return null;
        }
    
        public void setName(string p1) {
        }
    
        public string getTypeCode() {
            return null;
        }
    
        public string getCode() {
            return null;
        }
    
        public void setCode(string p1) {
        }
    
        public string getDescription() {
            return null;
        }
    
        public void setDescription(string p1) {
        }
    
        /// <summary>
        /// Always true, so every criteria object reads as custom.
        /// </summary>
        public bool getCustom() {
            return true;
        }
    
        public void setCustom(bool p1) {
        }
    
        public com.obteto.types.type.PropertyItem[] getCustomCriteria() {
            return null;
        }
    
        public void setCustomCriteria(com.obteto.types.type.PropertyItem[] p1) {
        }
    
        public string getExpression() {
            return null;
        }
    
        public void setExpression(string p1) {
        }
    
        public SortColumn[] getSortOrder() {
            return null;
        }
    
        public void setSortOrder(SortColumn[] p1) {
        }
    
        public string getModelUri() {
            return null;
        }
    
        public void setModelUri(string p1) {
        }
    
        /// <summary>
        /// Returns 1, which equals GroupInfo.ASSOCIATES, whatever setGroupType received.
        /// </summary>
        public int getGroupType() {
            return 1;
        }
    
        /// <summary>
        /// The range string and the from and to dates are set separately. No setter stores
        /// anything, so nothing keeps them consistent with one another.
        /// </summary>
        public void setModifiedRange(string p1) {
        }
    
        public void setModifiedFrom(java.util.Date p1) {
        }
    
        public void setModifiedTo(java.util.Date p1) {
        }
    
        public string getModifiedRange() {
            return null;
        }
    
        public java.util.Date getModifiedFrom() {
            return null;
        }
    
        public java.util.Date getModifiedTo() {
            return null;
        }
    
        public string getIdentityTypeCode() {
            return null;
        }
    
        public void setIdentityTypeCode(string p1) {
        }
    
        public void setTypeCode(string p1) {
        }
    
        /// <summary>
        /// Always true, and applyStrictMatch below has an empty body, so strict matching never
        /// changes any other field.
        /// </summary>
        public bool getStrictMatch() {
            return true;
        }
    
        public void setStrictMatch(bool p1) {
        }
    
        public void applyStrictMatch() {
        }
    
        public string getCreatedBy() {
            return null;
        }
    
        public void setCreatedBy(string p1) {
        }
    
        public void setGroupType(int p1) {
        }
    }
}

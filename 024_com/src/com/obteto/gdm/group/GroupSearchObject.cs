/*
 * Holds a group search by type, name and description. The getters return 1 or null and the setters
 * keep nothing.
 */
namespace com.obteto.gdm.group {
    using System;
    public class GroupSearchObject : java.io.Serializable {
        public GroupSearchObject() {
        }
    
        public int getGroupType() {
            return 1;
        }
    
        public void setGroupType(int p1) {
        }
    
        public string getGroupName() {
            return null;
        }
    
        public string getGroupDesc() {
            return null;
        }
    
        public void setGroupDesc(string p1) {
        }
    
        public void setGroupName(string p1) {
        }
    }
}

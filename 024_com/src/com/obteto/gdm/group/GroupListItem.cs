/*
 * Links a group id to a group-list id under its own id through int accessors. The getters return 1
 * and the setters store nothing.
 */
namespace com.obteto.gdm.group {
    using System;
    public class GroupListItem : java.io.Serializable {
        public GroupListItem() {
        }
    
        public int getId() {
            return 1;
        }
    
        public void setId(int p1) {
        }
    
        public int getGroupId() {
            return 1;
        }
    
        public void setGroupId(int p1) {
        }
    
        public int getGroupListId() {
            return 1;
        }
    
        public void setGroupListId(int p1) {
        }
    
        /// <summary>
        /// Returns null for any array and group id, including an empty array, so a lookup never
        /// finds an item.
        /// </summary>
        public static GroupListItem getGroupListItemForGroup(GroupListItem[] p1, int p2) {
            return null;
        }
    }
}

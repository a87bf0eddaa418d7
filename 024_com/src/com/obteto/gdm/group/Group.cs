/*
 * Extends GroupInfo with the group's members: models, data, identities, events and child groups,
 * each offered as an array getter and as a Collection view. The setters and both constructors keep
 * nothing. Every getter, the Collection views, copy, getAllIdsInHierarchy and getRootGroup return
 * null. Both contains overloads return true, so every model and data item reads as a member.
 */
namespace com.obteto.gdm.group {
    using System;
    public class Group : GroupInfo, java.io.Serializable {
        public Group() {
        }
    
        public Group(GroupInfo p1) {
        }
    
        /// <summary>
        /// True for any GroupModel, including null, so it cannot be used to filter non-members.
        /// </summary>
        public bool contains(GroupModel p1) {
            return true;
        }
    
        public bool contains(GroupData p1) {
            return true;
        }
    
        /// <summary>
        /// Returns null rather than a Group built from the argument.
        /// </summary>
        public Group copy(GroupInfo p1) {
            return null;
        }
    
        public java.util.Collection events() {
            return null;
        }
    
        public java.util.Collection identities() {
            return null;
        }
    
        public com.obteto.types.identity.Identity[] getIdentities() {
            return null;
        }
    
        public void setIdentities(com.obteto.types.identity.Identity[] p1) {
        }
    
        /// <summary>
        /// Static form taking the target group explicitly; like the instance setter, it changes
        /// nothing.
        /// </summary>
        public static void setIdentities(Group p1, com.obteto.types.identity.Identity[] p2) {
        }
    
        public com.obteto.@event.Event[] getEvents() {
            return null;
        }
    
        public void setEvents(com.obteto.@event.Event[] p1) {
        }
    
        public java.util.Collection groupModels() {
            return null;
        }
    
        public java.util.Collection groupDatas() {
            return null;
        }
    
        public GroupModel[] getGroupModels() {
            return null;
        }
    
        public void setGroupModels(GroupModel[] p1) {
        }
    
        public GroupData[] getGroupDatas() {
            return null;
        }
    
        public void setGroupDatas(GroupData[] p1) {
        }
    
        /// <summary>
        /// Returns null for any group, so a caller walking the hierarchy gets no ids back.
        /// </summary>
        public java.lang.Integer[] getAllIdsInHierarchy(Group p1) {
            return null;
        }
    
        public void setChildGroups(Group[] p1) {
        }
    
        public java.util.Collection childGroups() {
            return null;
        }
    
        public java.util.Collection groupLists() {
            return null;
        }
    
        public Group[] getChildGroups() {
            return null;
        }
    
        /// <summary>
        /// Returns null for any group, including a group with no parent.
        /// </summary>
        public static Group getRootGroup(Group p1) {
            return null;
        }
    }
}

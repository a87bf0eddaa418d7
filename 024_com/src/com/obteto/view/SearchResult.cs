/*
 * Search result that holds an int type, an origin id, a total size, and arrays of model infos,
 * model properties, template, group and audit infos, events and notifications, plus a property
 * table. The setters keep nothing. getType, getOriginId and getTotalSize return 1, and every array
 * and table getter returns null.
 */
namespace com.obteto.view {
    using System;
    public class SearchResult : java.io.Serializable {
        public SearchResult() {
        }
    
        /// <summary>
        /// Returns 1, matching SearchCriteria.MODEL, whatever setType received.
        /// </summary>
        public int getType() {
            return 1;
        }
    
        public void setType(int p1) {
        }
    
        /// <summary>
        /// Returns null even after setNotifications, so callers must check before iterating.
        /// </summary>
        public com.obteto.notification.Notification[] getNotifications() {
            return null;
        }
    
        public int getOriginId() {
            return 1;
        }
    
        public void setOriginId(int p1) {
        }
    
        public com.obteto.@event.Event[] getEvents() {
            return null;
        }
    
        public void setEvents(com.obteto.@event.Event[] p1) {
        }
    
        public void setModelProperties(com.obteto.gdm.model.ModelProperty[] p1) {
        }
    
        public com.obteto.gdm.model.ModelInfo[] getModelInfos() {
            return null;
        }
    
        public com.obteto.gdm.model.ModelProperty[] getModelProperties() {
            return null;
        }
    
        /// <summary>
        /// Discards the size; getTotalSize further down always reports 1, so it cannot be used to
        /// page through results.
        /// </summary>
        public void setTotalSize(int p1) {
        }
    
        public void setModelInfos(com.obteto.gdm.model.ModelInfo[] p1) {
        }
    
        public void setTemplateInfos(com.obteto.gdm.template.core.TemplateInfo[] p1) {
        }
    
        public void setGroupInfos(com.obteto.gdm.group.GroupInfo[] p1) {
        }
    
        public void setAuditInfos(com.obteto.audit.AuditInfo[] p1) {
        }
    
        public void setNotifications(com.obteto.notification.Notification[] p1) {
        }
    
        /// <summary>
        /// Takes a ModelPropertyTable, and getPropertyTable returns null whatever was set here.
        /// </summary>
        public void setPropertyTable(com.obteto.gdm.model.ModelPropertyTable p1) {
        }
    
        public com.obteto.gdm.group.GroupInfo[] getGroupInfos() {
            return null;
        }
    
        public com.obteto.gdm.template.core.TemplateInfo[] getTemplateInfos() {
            return null;
        }
    
        public com.obteto.audit.AuditInfo[] getAuditInfos() {
            return null;
        }
    
        public int getTotalSize() {
            return 1;
        }
    
        public com.obteto.gdm.model.ModelPropertyTable getPropertyTable() {
            return null;
        }
    }
}

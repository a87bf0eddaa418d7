/*
 * Search request that selects a kind by an int type code and carries one criteria object per kind:
 * model, template, group, property, event, audit and notification. The copy constructor and every
 * setter keep nothing. getType returns 1, and every criteria getter and toString return null.
 */
namespace com.obteto.view {
    using System;
    public class SearchCriteria : java.io.Serializable {
        /// <summary>
        /// Kind codes double from 1 up to 65536, each a single power of two, apart from
        /// QUALITYCHECK below.
        /// </summary>
        public const int MODEL = 1;
    
        public const int GROUP = 2;
    
        public const int TEMPLATE = 4;
    
        public const int PROPERTY = 8;
    
        public const int EVENT = 16;
    
        public const int GROUPMODEL = 32;
    
        public const int GROUPDATA = 64;
    
        public const int AUDITING = 128;
    
        public const int PROFILE = 256;
    
        public const int VERSION = 512;
    
        public const int CURVE = 1024;
    
        /// <summary>
        /// 1536 equals VERSION plus CURVE (512 + 1024), so unlike the other codes it is not a
        /// single power of two.
        /// </summary>
        public const int QUALITYCHECK = 1536;
    
        public const int NOTIFICATION = 2048;
    
        public const int CONTENT = 4096;
    
        public const int DATALOAD = 8192;
    
        public const int DATAFILE = 16384;
    
        public const int DATASUSPECT = 32768;
    
        public const int COLLECTIONPROPERTY = 65536;
    
        /// <summary>
        /// Copy constructor whose argument is ignored, so nothing is copied from it.
        /// </summary>
        public SearchCriteria(SearchCriteria p1) {
        }
    
        public SearchCriteria() {
        }
    
        /// <summary>
        /// Lower-case toString does not override object.ToString; it returns null.
        /// </summary>
        public string toString() {
            return null;
        }
    
        /// <summary>
        /// Returns 1, which equals MODEL, whatever setType received.
        /// </summary>
        public int getType() {
            return 1;
        }
    
        public void setType(int p1) {
        }
    
        /// <summary>
        /// Returns null, as do the other criteria getters, so a criteria object must be created by
        /// the caller before use.
        /// </summary>
        public com.obteto.gdm.model.ModelSearchCriteria getModelCriteria() {
            return null;
        }
    
        public com.obteto.gdm.template.core.TemplateSearchCriteria getTemplateCriteria() {
            return null;
        }
    
        public com.obteto.gdm.group.GroupSearchCriteria getGroupCriteria() {
            return null;
        }
    
        public com.obteto.gdm.template.core.PropertySearchCriteria getPropertyCriteria() {
            return null;
        }
    
        public com.obteto.@event.EventSearchCriteria getEventCriteria() {
            return null;
        }
    
        public com.obteto.audit.AuditSearchCriteria getAuditCriteria() {
            return null;
        }
    
        public com.obteto.notification.NotificationSearchCriteria getNotificationCriteria() {
            return null;
        }
    
        public void setModelCriteria(com.obteto.gdm.model.ModelSearchCriteria p1) {
        }
    
        public void setGroupCriteria(com.obteto.gdm.group.GroupSearchCriteria p1) {
        }
    
        public void setTemplateCriteria(com.obteto.gdm.template.core.TemplateSearchCriteria p1) {
        }
    
        public void setEventCriteria(com.obteto.@event.EventSearchCriteria p1) {
        }
    
        public void setPropertyCriteria(com.obteto.gdm.template.core.PropertySearchCriteria p1) {
        }
    
        public void setAuditCriteria(com.obteto.audit.AuditSearchCriteria p1) {
        }
    
        public void setNotificationCriteria(com.obteto.notification.NotificationSearchCriteria p1) {
        }
    }
}

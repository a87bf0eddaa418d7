/*
 * Implements GdmViewActions with resource, search, group, template, property, event, calendar,
 * curve and session calls. It keeps no state, so the calls need no order. Every query returns
 * null, and every count and getLogonOptions returns 1. Creates, deletes, bulk updates, login and
 * logoff have empty bodies. Callers must therefore treat each array or object result as possibly
 * null and each count as fixed at 1.
 */
namespace com.obteto.view {
    public class GdmViewActionsService : GdmViewActions {
        public GdmViewActionsService() {
        }
    
        public string[] getResources(int p1) {
            return null;
        }
    
        /// <summary>
        /// Returns null for any criteria and any paging ints p2 and p3, so a null SearchResult must
        /// be handled before reading its type or total size.
        /// </summary>
        public SearchResult search(SearchCriteria p1, int p2, int p3) {
            return null;
        }
    
        /// <summary>
        /// Empty body; the matching createResource below is empty too, so a create followed by a
        /// delete leaves nothing to observe.
        /// </summary>
        public void deleteResource(int p1, string p2) {
        }
    
        public void createResource(int p1, string p2) {
        }
    
        public com.obteto.gdm.model.NodeItem[] getAllCurrencyProviders() {
            return null;
        }
    
        public java.util.Date[] getIndexes(string p1) {
            return null;
        }
    
        public string[] getIndexesAsStrings(string p1, string p2) {
            return null;
        }
    
        public com.obteto.data.NormeZaProperty[] getNormeZaProperties(string p1) {
            return null;
        }
    
        public string[] getSources(int p1, string p2, string p3, int p4, int p5) {
            return null;
        }
    
        public com.obteto.gdm.model.NodeItem[] getAllResources() {
            return null;
        }
    
        /// <summary>
        /// Takes boxed java.lang.Integer ids, so elements may be null; the result is null for any
        /// input.
        /// </summary>
        public com.obteto.gdm.group.GroupModel[] getGroupModels(java.lang.Integer[] p1) {
            return null;
        }
    
        public com.obteto.gdm.group.GroupData[] getGroupDatas(java.lang.Integer[] p1) {
            return null;
        }
    
        public com.obteto.gdm.model.ModelProperty[] searchPropertiesForQuery(int p1, string p2, int p3, int p4) {
            return null;
        }
    
        /// <summary>
        /// Returns 1 for any query, so it never agrees with searchPropertiesForQuery, which returns
        /// null.
        /// </summary>
        public int searchPropertiesCountForQuery(int p1, string p2) {
            return 1;
        }
    
        /// <summary>
        /// Returns 1 whatever the audit criteria hold.
        /// </summary>
        public int searchAuditCount(com.obteto.audit.AuditSearchCriteria p1) {
            return 1;
        }
    
        public com.obteto.gdm.model.ViewPropertyTable getCollectionPropertiesTable(int p1, string p2, string[] p3) {
            return null;
        }
    
        public java.lang.Integer[] getProfileIdsForURIs(string[] p1) {
            return null;
        }
    
        /// <summary>
        /// Returns null for any pair of strings, so no Model is created.
        /// </summary>
        public com.obteto.gdm.model.Model createModelFromTemplate(string p1, string p2) {
            return null;
        }
    
        public string[] getAllCategories() {
            return null;
        }
    
        public com.obteto.gdm.model.NodeItem[] getAllCategoryDetails() {
            return null;
        }
    
        public string[] getAllUsernames() {
            return null;
        }
    
        /// <summary>
        /// Returns null for any criteria and paging values, like search above.
        /// </summary>
        public string[] searchUris(SearchCriteria p1, int p2, int p3) {
            return null;
        }
    
        public com.obteto.gdm.template.core.Template[] getAllTemplateInfos() {
            return null;
        }
    
        public com.obteto.data.accessor.DataAccess[] getAllDataAccesses() {
            return null;
        }
    
        /// <summary>
        /// This delete and the array form below have empty bodies, so nothing is removed.
        /// </summary>
        public void deleteNormeZaForResource(int p1, string p2, string p3) {
        }
    
        public void deleteNormeZasForResource(int p1, string p2, string[] p3) {
        }
    
        public com.obteto.data.NormeZa getNormeZaForResource(int p1, string p2, string p3, string p4) {
            return null;
        }
    
        public string getRangeForResource(int p1, string p2, string p3) {
            return null;
        }
    
        public com.obteto.gdm.group.Group[] getSharedGroups(string p1) {
            return null;
        }
    
        public string[] getAutoCompleteURIs(string p1) {
            return null;
        }
    
        public com.obteto.@event.Event[] searchEventsForQuery(string p1, int p2, int p3) {
            return null;
        }
    
        public com.obteto.gdm.group.GroupInfo updateDynamicGroup(com.obteto.gdm.group.GroupInfo p1, string[] p2) {
            return null;
        }
    
        public string[] getDynamicGroupCriteria(int p1) {
            return null;
        }
    
        /// <summary>
        /// Returns null, so callers get no GroupInfo carrying a new id.
        /// </summary>
        public com.obteto.gdm.group.GroupInfo createRootGroup(string p1, com.obteto.gdm.group.GroupInfo p2, string[] p3) {
            return null;
        }
    
        public com.obteto.gdm.model.ViewPropertyTable getTemplatePropertiesTable(int p1, string[] p2) {
            return null;
        }
    
        public com.obteto.gdm.group.GroupInfo updateDynamicRootGroup(string p1, com.obteto.gdm.group.GroupInfo p2, string p3) {
            return null;
        }
    
        /// <summary>
        /// Returns null, as getDynamicGroupCriteria above does for its array form.
        /// </summary>
        public string getDynamicGroupCriteriaAsString(int p1) {
            return null;
        }
    
        /// <summary>
        /// Returns 1 whatever the session is.
        /// </summary>
        public int getLogonOptions() {
            return 1;
        }
    
        /// <summary>
        /// loginUser and logoffUser have empty bodies and keep no session state, so their order
        /// does not matter.
        /// </summary>
        public void loginUser() {
        }
    
        public void logoffUser() {
        }
    
        public void updateBulkModels(string[] p1, com.obteto.gdm.model.NodeItem[] p2) {
        }
    
        public string[] getAllPeriodCodes() {
            return null;
        }
    
        public com.obteto.gdm.group.GroupListItem[] createGroupListItems(string p1, com.obteto.gdm.group.GroupListItem[] p2) {
            return null;
        }
    
        public com.obteto.types.type.PropertyItem[] getCalendarProperties(string p1) {
            return null;
        }
    
        public com.obteto.gdm.model.NodeItem[] getCurveStatusesForModelIds(java.lang.Integer[] p1, string p2) {
            return null;
        }
    
        public string getProcessLogForCurveDate(int p1, string p2) {
            return null;
        }
    
        /// <summary>
        /// Returns null for any URIs and any count, including zero, rather than an empty array.
        /// </summary>
        public com.obteto.data.NormeZa[] getLastNValues(string[] p1, string p2, int p3) {
            return null;
        }
    
        /// <summary>
        /// Returns null for any start date, code and URIs.
        /// </summary>
        public java.util.Date[] getExpiryDates(java.util.Date p1, string p2, string[] p3) {
            return null;
        }
    }
}

/*
 * Serializable, Comparable type for a named property, with value, size, type, uri, description,
 * effective date, model, table and document links, plus static lookups over arrays, maps and
 * collections. It has no fields: constructors and setters discard their input, and
 * reference-returning methods, the static ones included, return null. Int getters return 1, and
 * showInList, includeInFilter and isBulkLoad return true.
 */
using System;
using com.obteto.types.type;
using com.obteto.gdm.template.core;
using com.obteto.document;

namespace com.obteto.gdm.model {
    public class ModelPropertyValue : java.io.Serializable, java.lang.Comparable {
        public ModelPropertyValue(int p1, java.lang.String p2, int p3, java.lang.String p4, int p5) {}
        /// <summary>
        /// Conversion constructors from a TemplateProperty, a PropertyItem or another
        /// ModelPropertyValue; none reads its argument, so null is accepted.
        /// </summary>
        public ModelPropertyValue(com.obteto.gdm.template.core.TemplateProperty p1) {}
        public ModelPropertyValue(com.obteto.types.type.PropertyItem p1) {}
        public ModelPropertyValue(ModelPropertyValue p1) {}
        public ModelPropertyValue() {}
        public java.lang.String toString() {
            return null;
        }
        /// <summary>
        /// Returns 1 whatever the argument, including the instance itself. A call with an argument
        /// typed as ModelPropertyValue binds to this overload, and one typed as Object binds to the
        /// next.
        /// </summary>
        public int compareTo(ModelPropertyValue p1) {
            return 1;
        }
        public int compareTo(java.lang.Object p1) {
            return 1;
        }
        public java.lang.String getName() {
            return null;
        }
        public java.lang.String getValue() {
            return null;
        }
        public int getId() {
            return 1;
        }
        public void setName(java.lang.String p1) {}
        public int getSize() {
            return 1;
        }
        public void setSize(int p1) {}
        public void setValue(java.lang.String p1) {}
        /// <summary>
        /// Static; returns null rather than an array for any map, whether empty or null.
        /// </summary>
        public static ModelPropertyValue[] sort(java.util.Map p1) {
            return null;
        }
        public void setTable(ModelPropertyTable p1) {}
        public void setId(int p1) {}
        public java.lang.String getUri() {
            return null;
        }
        public java.lang.String getDescription() {
            return null;
        }
        public void setDescription(java.lang.String p1) {}
        public int getTypeId() {
            return 1;
        }
        public void setTypeId(int p1) {}
        public void setUri(java.lang.String p1) {}
        /// <summary>
        /// Returns true even after setShowInList(false), because the setter stores nothing;
        /// includeInFilter behaves the same after setIncludeInFilter(false).
        /// </summary>
        public bool showInList() {
            return true;
        }
        public bool includeInFilter() {
            return true;
        }
        public void setShowInList(bool p1) {}
        public java.lang.String getModifiedReason() {
            return null;
        }
        public void setModifiedReason(java.lang.String p1) {}
        public void setIncludeInFilter(bool p1) {}
        public com.obteto.gdm.model.ModelInfo getModel() {
            return null;
        }
        /// <summary>
        /// Static lookups by name, by id and from name to value; each returns null for any array or
        /// collection and key.
        /// </summary>
        public static ModelPropertyValue getModelPropertyByName(ModelPropertyValue[] p1, java.lang.String p2) {
            return null;
        }
        public void setModel(com.obteto.gdm.model.ModelInfo p1) {}
        public bool isBulkLoad() {
            return true;
        }
        public com.obteto.document.DocumentInfo getDocument() {
            return null;
        }
        public void setDocument(com.obteto.document.DocumentInfo p1) {}
        public java.util.Date getEffectiveDate() {
            return null;
        }
        public void setEffectiveDate(java.util.Date p1) {}
        public static ModelPropertyValue getModelPropertyById(java.util.Collection p1, int p2) {
            return null;
        }
        public static java.lang.String getModelPropertyValue(ModelPropertyValue[] p1, java.lang.String p2) {
            return null;
        }
        /// <summary>
        /// Returns null, not the table given to setTable.
        /// </summary>
        public com.obteto.gdm.model.ModelPropertyTable getCollectionTable() {
            return null;
        }
        /// <summary>
        /// Stores nothing, so isBulkLoad keeps returning true.
        /// </summary>
        public void setBulkLoadLocal(bool p1) {}
    }
}

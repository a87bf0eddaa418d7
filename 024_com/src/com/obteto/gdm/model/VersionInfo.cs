/*
 * Serializable base of Version with accessors for name, resource, properties, id, uri, calendar,
 * source, range URI, scale method, modification details, version type, profile id, and start and
 * end dates. It declares no fields: constructors, setters and copy methods discard their input,
 * reference-returning methods return null and int getters return 1. Version inherits this
 * behaviour for every member it does not redeclare.
 */
using System;
using com.obteto.types.type;
using com.lorvidex.util;

namespace com.obteto.gdm.model {
    public class VersionInfo : java.io.Serializable {
        public VersionInfo(VersionInfo p1) {}
        /// <summary>
        /// Ignores the string, so getName returns null afterwards.
        /// </summary>
        public VersionInfo(java.lang.String p1) {}
        public VersionInfo() {}
        public java.lang.String toString() {
            return null;
        }
        public java.lang.String getName() {
            return null;
        }
        public java.lang.String getResource() {
            return null;
        }
        public com.obteto.types.type.PropertyItem[] getProperties() {
            return null;
        }
        public void setProperties(com.obteto.types.type.PropertyItem[] p1) {}
        public int getId() {
            return 1;
        }
        public void setName(java.lang.String p1) {}
        public void copy(VersionInfo p1) {}
        public java.util.Collection properties() {
            return null;
        }
        public void setId(int p1) {}
        /// <summary>
        /// Takes a Version, while copy and copyDetail take a VersionInfo; all three leave both
        /// objects unchanged.
        /// </summary>
        public void copyFrom(Version p1) {}
        public java.lang.String getUri() {
            return null;
        }
        public void setCalendar(java.lang.String p1) {}
        public java.lang.String getCalendar() {
            return null;
        }
        public java.lang.String getSource() {
            return null;
        }
        public void setSource(java.lang.String p1) {}
        /// <summary>
        /// Overload with an extra flag; like the one-argument form it stores nothing, so getSource
        /// returns null after either.
        /// </summary>
        public void setSource(java.lang.String p1, bool p2) {}
        public java.lang.String getRangeURI() {
            return null;
        }
        public java.lang.String getScaleMethod() {
            return null;
        }
        public void setScaleMethod(java.lang.String p1) {}
        public java.lang.String getModifiedReason() {
            return null;
        }
        public void setModifiedReason(java.lang.String p1) {}
        public void setModifiedBy(java.lang.String p1) {}
        public java.lang.String getModifiedBy() {
            return null;
        }
        public void setRangeURI(java.lang.String p1) {}
        public void setResource(java.lang.String p1) {}
        public java.util.Date getModifiedDate() {
            return null;
        }
        public void copyDetail(VersionInfo p1) {}
        public void setModifiedDate(java.util.Date p1) {}
        /// <summary>
        /// Static overloads with and without a date; both return null.
        /// </summary>
        public static java.lang.String generateName() {
            return null;
        }
        public static java.lang.String generateName(java.util.Date p1) {
            return null;
        }
        public int getVersionType() {
            return 1;
        }
        public void setVersionTypeLocal(int p1) {}
        public int getProfileId() {
            return 1;
        }
        public void setProfileId(int p1) {}
        /// <summary>
        /// getStartDate and getEndDate both return null, even after setStartDate or setEndDate.
        /// </summary>
        public java.util.Date getStartDate() {
            return null;
        }
        public java.util.Date getEndDate() {
            return null;
        }
        public void setStartDate(java.util.Date p1) {}
        public void setEndDate(java.util.Date p1) {}
        /// <summary>
        /// Stores nothing; getUri still returns null after this call.
        /// </summary>
        public void setVersionUri(java.lang.String p1) {}
    }
}

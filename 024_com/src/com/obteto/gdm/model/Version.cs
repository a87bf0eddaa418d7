/*
 * Extends VersionInfo with classification checks, name and id helpers, event accessors and
 * URI-based setters. It declares no fields: setters and copy methods discard their input and
 * reference-returning methods return null. Every bool method, static or instance, returns true, so
 * isDefaultCopy, isDatedCopy, isUserCopy, isVendorCopy, isApprovedCopy, isStructuredArchivedCopy
 * and isAutomaticVersion all hold for the same instance at once.
 */
using System;
using com.obteto.@event;
using com.obteto.types.type;
using com.lorvidex.util;
using com.lorvidex.gdm;

namespace com.obteto.gdm.model {
    public class Version : VersionInfo, java.io.Serializable {
        public Version(Version p1) {}
        public Version(VersionInfo p1) {}
        public Version() {}
        public java.lang.String toString() {
            return null;
        }
        public void copy(Version p1) {}
        /// <summary>
        /// Returns true for any date, including null, without reading getStartDate or getEndDate.
        /// </summary>
        public bool inRange(java.util.Date p1) {
            return true;
        }
        /// <summary>
        /// Static; returns null for any array rather than one id per version, and getNames does the
        /// same for names.
        /// </summary>
        public static java.lang.Integer[] getIds(Version[] p1) {
            return null;
        }
        public void initializeIDsToZero() {}
        public java.util.Collection events() {
            return null;
        }
        /// <summary>
        /// The static name checks each return true for any string, including empty or null.
        /// </summary>
        public static bool isStatusSource(java.lang.String p1) {
            return true;
        }
        public static bool isVersionDatedCopy(java.lang.String p1) {
            return true;
        }
        public com.obteto.@event.Event[] getEvents() {
            return null;
        }
        public void setEvents(com.obteto.@event.Event[] p1) {}
        public void copyDetail(VersionInfo p1) {}
        public void setSourceFromURI(com.lorvidex.gdm.URI p1) {}
        public void setDataResourceFromURI(com.lorvidex.gdm.URI p1) {}
        public static java.lang.String getTimeSeriesDate(java.lang.String p1) {
            return null;
        }
        public void setResourceAndSource(com.lorvidex.gdm.URI p1) {}
        /// <summary>
        /// The static and instance forms share a name, but the instance form does not call the
        /// static one; both return true.
        /// </summary>
        public static bool isDefaultCopy(java.lang.String p1) {
            return true;
        }
        public bool isDefaultCopy() {
            return true;
        }
        public static Version getVersionByName(Version[] p1, java.lang.String p2) {
            return null;
        }
        public static bool isVersionTimeseriesDateFormat(java.lang.String p1) {
            return true;
        }
        public static bool isVersionNameEmpty(java.lang.String p1) {
            return true;
        }
        public bool isDatedCopy() {
            return true;
        }
        /// <summary>
        /// Takes a string and changes nothing.
        /// </summary>
        public void updateNormeZaDetails(java.lang.String p1) {}
        public bool isStructuredArchivedCopy() {
            return true;
        }
        public bool isApprovedCopy() {
            return true;
        }
        public bool isUserCopy() {
            return true;
        }
        public bool isVendorCopy() {
            return true;
        }
        public static java.lang.String[] getNames(Version[] p1) {
            return null;
        }
        public com.obteto.types.type.PropertyItem getVersionPropertyByName(java.lang.String p1) {
            return null;
        }
        public static bool isSeriesInfoSource(java.lang.String p1) {
            return true;
        }
        public bool isAutomaticVersion() {
            return true;
        }
    }
}

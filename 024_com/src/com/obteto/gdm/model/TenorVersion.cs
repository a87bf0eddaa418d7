/*
 * Serializable type for a named tenor version with resource, source, range URI, modification
 * details, archive flag, version type and tenor id. It has no fields: constructors, setters and
 * the CurveURI methods discard their input. Reference-returning methods return null, int getters
 * return 1, and getIsArchived and isVersionDatedCopy return true.
 */
using System;
using com.obteto.@event;
using com.lorvidex.util;

namespace com.obteto.gdm.model {
    public class TenorVersion : java.io.Serializable {
        public TenorVersion(TenorVersion p1) {}
        /// <summary>
        /// Takes nine arguments, including a date and a trailing flag; none is stored, so the
        /// getters report the same values as after the parameterless constructor.
        /// </summary>
        public TenorVersion(int p1, java.util.Date p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, bool p8, java.lang.String p9) {}
        public TenorVersion() {}
        public java.lang.String getName() {
            return null;
        }
        public java.lang.String getResource() {
            return null;
        }
        public int getId() {
            return 1;
        }
        public void setName(java.lang.String p1) {}
        public void setId(int p1) {}
        /// <summary>
        /// Returns null rather than a copy or this instance.
        /// </summary>
        public com.obteto.gdm.model.TenorVersion copyFrom(com.obteto.gdm.model.TenorVersion p1) {
            return null;
        }
        public java.lang.String getSource() {
            return null;
        }
        public void setSource(java.lang.String p1) {}
        public java.lang.String getRangeURI() {
            return null;
        }
        public java.lang.String getModifiedReason() {
            return null;
        }
        public void setModifiedReason(java.lang.String p1) {}
        public void setModifiedBy(java.lang.String p1) {}
        public java.lang.String getModifiedBy() {
            return null;
        }
        public void setRangeURI(java.lang.String p1) {}
        /// <summary>
        /// Static; returns true for any name, including null or empty.
        /// </summary>
        public static bool isVersionDatedCopy(java.lang.String p1) {
            return true;
        }
        public void setResource(java.lang.String p1) {}
        public java.util.Date getModifiedDate() {
            return null;
        }
        public void setModifiedDate(java.util.Date p1) {}
        public bool getIsArchived() {
            return true;
        }
        public void setIsArchived(bool p1) {}
        /// <summary>
        /// None of the three CurveURI methods reads the URI, so getSource and getResource still
        /// return null after any of them.
        /// </summary>
        public void setSourceFromURI(com.lorvidex.gdm.CurveURI p1) {}
        public static java.lang.String generateName(java.util.Date p1) {
            return null;
        }
        public int getVersionType() {
            return 1;
        }
        /// <summary>
        /// The Local setter stores nothing, so getVersionType keeps returning 1.
        /// </summary>
        public void setVersionTypeLocal(int p1) {}
        /// <summary>
        /// Static lookup by name over a given array; returns null for any array and name.
        /// </summary>
        public static com.obteto.gdm.model.TenorVersion getTenorVersion(com.obteto.gdm.model.TenorVersion[] p1, java.lang.String p2) {
            return null;
        }
        public void setResourceAndSource(com.lorvidex.gdm.CurveURI p1) {}
        public void setTenorId(int p1) {}
        public void setResourceFromURI(com.lorvidex.gdm.CurveURI p1) {}
        public int getTenorId() {
            return 1;
        }
    }
}

/*
 * Serializable type with accessors for name, resource, source, modification details, process log,
 * matrix date id and archive flag, but no fields. Setters, copy and initializeIDsToZero discard
 * their input, reference getters return null, int getters return 1 and getIsArchived returns true.
 * The three MatrixURI methods read nothing from the URI, so after setting resource and source from
 * a URI, getResource and getSource still return null.
 */
using System;
using com.lorvidex.util;

namespace com.obteto.gdm.model {
    public class MatrixVersion : java.io.Serializable {
        public MatrixVersion(MatrixVersion p1) {}
        public MatrixVersion() {}
        public java.lang.String toString() {
            return null;
        }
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
        public void copy(MatrixVersion p1) {}
        public void setId(int p1) {}
        public void initializeIDsToZero() {}
        public java.lang.String getSource() {
            return null;
        }
        public void setSource(java.lang.String p1) {}
        public java.lang.String getModifiedReason() {
            return null;
        }
        public void setModifiedReason(java.lang.String p1) {}
        public void setModifiedBy(java.lang.String p1) {}
        public java.lang.String getModifiedBy() {
            return null;
        }
        public void setResource(java.lang.String p1) {}
        public java.util.Date getModifiedDate() {
            return null;
        }
        public void setModifiedDate(java.util.Date p1) {}
        /// <summary>
        /// Static; returns null for any date, so callers deriving a name from it get no string.
        /// </summary>
        public static java.lang.String generateName(java.util.Date p1) {
            return null;
        }
        public java.lang.String getProcessLog() {
            return null;
        }
        public void setProcessLog(java.lang.String p1) {}
        public int getMatrixDateId() {
            return 1;
        }
        public void setMatrixDateId(int p1) {}
        /// <summary>
        /// Returns true even after setIsArchived(false), since the setter stores nothing.
        /// </summary>
        public bool getIsArchived() {
            return true;
        }
        public void setIsArchived(bool p1) {}
        /// <summary>
        /// Does not call setSourceFromURI or setDataResourceFromURI. This method and those two
        /// leave the instance unchanged for any URI, including null.
        /// </summary>
        public void setDataResourceAndSource(MatrixURI p1) { }
        public void setSourceFromURI(MatrixURI p1) {}
        public void setDataResourceFromURI(MatrixURI p1) {}
    }
}

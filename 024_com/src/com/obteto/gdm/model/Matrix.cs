/*
 * Extends MatrixInfo with event, identity and matrix-date accessors, none of which holds state.
 * Methods returning arrays, collections or objects return null, compare returns 1, and setters,
 * copy, copyInfo and initializeIDsToZero do nothing. Because the class declares no fields, data
 * set on a Matrix through inherited or declared setters is not read back.
 */
using System;
using com.obteto.@event;
using com.obteto.types.identity;
using com.obteto.types.type;

namespace com.obteto.gdm.model {
    public class Matrix : MatrixInfo, java.io.Serializable {
        public Matrix(MatrixInfo p1) {}
        public Matrix(Matrix p1) {}
        public Matrix() {}
        /// <summary>
        /// Static; returns 1 for any pair of dates, including equal dates or null.
        /// </summary>
        public static int compare(java.util.Date p1, java.util.Date p2) {
            return 1;
        }
        public void copy(Matrix p1) {}
        /// <summary>
        /// Declared without override or new, so it hides MatrixInfo.getType and the method that
        /// runs depends on the static type of the reference; both return null.
        /// </summary>
        public com.obteto.types.type.DataType getType() {
            return null;
        }
        public void initializeIDsToZero() {}
        public java.util.Collection events() {
            return null;
        }
        public java.util.Collection identities() {
            return null;
        }
        public com.obteto.types.identity.Identity[] getIdentities() {
            return null;
        }
        public void setIdentities(com.obteto.types.identity.Identity[] p1) {}
        /// <summary>
        /// Three overloads take a date, a string, or an explicit array plus a string; all return
        /// null, and the array overload does not read its array.
        /// </summary>
        public MatrixDate getMatrixDate(java.util.Date p1) {
            return null;
        }
        public MatrixDate getMatrixDate(java.lang.String p1) {
            return null;
        }
        public MatrixDate getMatrixDate(MatrixDate[] p1, java.lang.String p2) {
            return null;
        }
        public com.obteto.@event.Event[] getEvents() {
            return null;
        }
        public void setEvents(com.obteto.@event.Event[] p1) {}
        public void copyInfo(MatrixInfo p1) {}
        public java.util.Collection matrixDates() {
            return null;
        }
        public MatrixDate[] getMatrixDates() {
            return null;
        }
        public void setMatrixDates(MatrixDate[] p1) {}
        public com.obteto.types.type.PropertyItem getMatrixPropertyByName(java.lang.String p1) {
            return null;
        }
    }
}

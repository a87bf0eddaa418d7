/*
 * Serializable type with no fields: the two-argument constructor and both setters discard their
 * input, getProcessLog returns null and getCurveVersionId returns 1.
 */
using System;

namespace com.obteto.gdm.model {
    public class CurveProcessLog : java.io.Serializable {
        public CurveProcessLog() {}
        public CurveProcessLog(int p1, java.lang.String p2) {}
        public java.lang.String getProcessLog() {
            return null;
        }
        public void setProcessLog(java.lang.String p1) {}
        public int getCurveVersionId() {
            return 1;
        }
        public void setCurveVersionId(int p1) {}
    }
}

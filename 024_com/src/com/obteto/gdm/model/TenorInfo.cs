/*
 * Serializable type with accessors for name, id, provider, currency, unit, data type, default
 * version, relative flag and curve id, but no fields. Setters discard their input, string getters
 * return null, int getters return 1 and getRelative returns true.
 */
using System;

namespace com.obteto.gdm.model {
    public class TenorInfo : java.io.Serializable {
        public TenorInfo(TenorInfo p1) {}
        /// <summary>
        /// Ignores all eight arguments, including the trailing flag, so getRelative still returns
        /// true when false is passed.
        /// </summary>
        public TenorInfo(int p1, java.lang.String p2, int p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, bool p8) {}
        public TenorInfo() {}
        public java.lang.String getName() {
            return null;
        }
        public int getId() {
            return 1;
        }
        public void setName(java.lang.String p1) {}
        public java.lang.String getProvider() {
            return null;
        }
        public void setId(int p1) {}
        /// <summary>
        /// Returns null instead of a TenorInfo for any source, so nothing can be chained on the
        /// result.
        /// </summary>
        public com.obteto.gdm.model.TenorInfo copyFrom(com.obteto.gdm.model.TenorInfo p1) {
            return null;
        }
        public java.lang.String getCurrency() {
            return null;
        }
        public void setCurrency(java.lang.String p1) {}
        public java.lang.String getUnit() {
            return null;
        }
        public int getDataTypeId() {
            return 1;
        }
        public void setDataTypeId(int p1) {}
        public void setUnit(java.lang.String p1) {}
        public java.lang.String getDefaultVersion() {
            return null;
        }
        public void setDefaultVersion(java.lang.String p1) {}
        public void setProvider(java.lang.String p1) {}
        public bool getRelative() {
            return true;
        }
        public void setRelative(bool p1) {}
        public int getCurveId() {
            return 1;
        }
        public void setCurveId(int p1) {}
    }
}

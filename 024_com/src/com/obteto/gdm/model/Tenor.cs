/*
 * Extends TenorInfo with version lookups and name searches but holds no fields. Each method here
 * returns null, and the setters and constructors discard their input.
 */
using com.obteto.types.type;
using System;

namespace com.obteto.gdm.model {
    public class Tenor : TenorInfo, java.io.Serializable {
        public Tenor(Tenor p1) {}
        public Tenor(int p1, java.lang.String p2, int p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, bool p8) {}
        public Tenor() {}
        public com.obteto.types.type.DataType getType() {
            return null;
        }
        /// <summary>
        /// Overloads TenorInfo.copyFrom with a Tenor parameter, and a Tenor argument selects this
        /// overload. It returns null rather than a copy or this instance, so chained calls on the
        /// result get null.
        /// </summary>
        public com.obteto.gdm.model.Tenor copyFrom(com.obteto.gdm.model.Tenor p1) {
            return null;
        }
        public java.util.Collection versions() {
            return null;
        }
        public com.obteto.gdm.model.TenorVersion[] getVersions() {
            return null;
        }
        public void setVersions(com.obteto.gdm.model.TenorVersion[] p1) {}
        public com.obteto.gdm.model.TenorVersion getTenorVersion(java.lang.String p1) {
            return null;
        }
        /// <summary>
        /// Two static overloads search a name array or a Tenor array by name; both return null for
        /// any input.
        /// </summary>
        public static java.lang.String getTenorByName(java.lang.String[] p1, java.lang.String p2) {
            return null;
        }
        public static com.obteto.gdm.model.Tenor getTenorByName(com.obteto.gdm.model.Tenor[] p1, java.lang.String p2) {
            return null;
        }
    }
}

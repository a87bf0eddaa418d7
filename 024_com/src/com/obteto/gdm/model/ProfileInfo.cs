/*
 * Serializable type exposing name, properties, id, type, time zone, provider, uri, currency, unit,
 * data type, default version, model id and unit type accessors, but with no fields. Setters and
 * copy methods discard their input, reference-returning getters return null and int getters return
 * 1.
 */
using System;

namespace com.obteto.gdm.model {
    public class ProfileInfo : java.io.Serializable {
        /// <summary>
        /// Takes a Profile but reads nothing from it, so a ProfileInfo built from a profile matches
        /// one built with no arguments.
        /// </summary>
        public ProfileInfo(Profile p1) {}
        public ProfileInfo() {}
        public java.lang.String toString() {
            return null;
        }
        public java.lang.String getName() {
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
        /// <summary>
        /// Overloads accepting a Curve or a ProfileInfo; neither changes either object.
        /// </summary>
        public void copy(Curve p1) {}
        public void copy(ProfileInfo p1) {}
        public com.obteto.types.type.DataType getType() {
            return null;
        }
        public java.lang.String getTimeZone() {
            return null;
        }
        public java.util.Collection properties() {
            return null;
        }
        public void setTimeZone(java.lang.String p1) {}
        public java.lang.String getProvider() {
            return null;
        }
        public void setId(int p1) {}
        public void copyFrom(ProfileInfo p1) {}
        public java.lang.String getUri() {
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
        public void copyDetail(ProfileInfo p1) {}
        /// <summary>
        /// setDefaultVersion accepts a name or a Version; both discard it, so getDefaultVersion
        /// returns null after either call.
        /// </summary>
        public void setDefaultVersion(java.lang.String p1) {}
        public void setDefaultVersion(Version p1) {}
        public int getModelId() {
            return 1;
        }
        public void setModelId(int p1) {}
        public void setProvider(java.lang.String p1) {}
        public com.obteto.types.type.Unit getUnitType() {
            return null;
        }
        /// <summary>
        /// Stores nothing; getUri still returns null after this call.
        /// </summary>
        public void setProfileUri(java.lang.String p1) {}
    }
}

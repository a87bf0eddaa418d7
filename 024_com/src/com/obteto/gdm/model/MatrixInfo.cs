/*
 * Serializable base of Matrix, with accessors named for name, properties, provider, currency,
 * unit, holiday calendar, on-date range and model id, yet no fields. Setters and the copy methods
 * discard their input, reference getters return null, and getId, getDataTypeId and getModelId
 * return 1. A subclass instance therefore starts the same whichever MatrixInfo constructor it
 * runs.
 */
using System;

namespace com.obteto.gdm.model {
    public class MatrixInfo : java.io.Serializable {
        public MatrixInfo(MatrixInfo p1) {}
        public MatrixInfo() {}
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
        /// copy, copyFrom and copyDetail each accept a source and leave both source and target
        /// unchanged; null is accepted without error.
        /// </summary>
        public void copy(MatrixInfo p1) {}
        public com.obteto.types.type.DataType getType() {
            return null;
        }
        public java.util.Collection properties() {
            return null;
        }
        public java.lang.String getProvider() {
            return null;
        }
        public void setId(int p1) {}
        public void copyFrom(MatrixInfo p1) {}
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
        public void copyDetail(MatrixInfo p1) {}
        public int getModelId() {
            return 1;
        }
        public void setModelId(int p1) {}
        public void setProvider(java.lang.String p1) {}
        public java.lang.String getHolidayCalendar() {
            return null;
        }
        public void setHolidayCalendar(java.lang.String p1) {}
        /// <summary>
        /// Static; returns null for any argument.
        /// </summary>
        public static java.lang.String getModelURI(java.lang.String p1) {
            return null;
        }
        public java.lang.String getOndateRange() {
            return null;
        }
        public void setOndateRange(java.lang.String p1) {}
    }
}

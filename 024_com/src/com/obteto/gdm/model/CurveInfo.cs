/*
 * Declares a serializable type whose members carry no state: the class has no fields, so each
 * constructor, setter and copy method discards its arguments. Each reference-typed getter returns
 * null, each int getter returns 1, and isCurveSeries returns true. A value passed to setName,
 * setId or any other setter is therefore not returned by the matching getter, and copy, copyFrom
 * and copyDetail leave both objects as they were. Callers that chain on a getter result, such as
 * getName().length(), receive null.
 */
using System;

namespace com.obteto.gdm.model {
    public class CurveInfo : java.io.Serializable {
        /// <summary>
        /// The argument is never read, so passing null does not throw, and the new instance matches
        /// one built with the parameterless constructor.
        /// </summary>
        public CurveInfo(CurveInfo p1) {}
        /// <summary>
        /// The nine- and ten-argument overloads differ only by the trailing string. Both ignore
        /// every argument, so none of the values given can be seen later through the getters.
        /// </summary>
        public CurveInfo(int p1, java.lang.String p2, int p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, java.lang.String p8, java.lang.String p9) {}
        public CurveInfo(int p1, java.lang.String p2, int p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, java.lang.String p8, java.lang.String p9, java.lang.String p10) {}
        public CurveInfo() {}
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
        /// <summary>
        /// Returns 1 for every instance, so two CurveInfo objects cannot be told apart by id.
        /// </summary>
        public int getId() {
            return 1;
        }
        public void setName(java.lang.String p1) {}
        public void copy(CurveInfo p1) {}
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
        public void copyFrom(CurveInfo p1) {}
        public java.lang.String getCurrency() {
            return null;
        }
        public void setCurrency(java.lang.String p1) {}
        /// <summary>
        /// Returns true regardless of the instance or of any earlier setter call.
        /// </summary>
        public bool isCurveSeries() {
            return true;
        }
        public java.lang.String getUnit() {
            return null;
        }
        public int getDataTypeId() {
            return 1;
        }
        public void setDataTypeId(int p1) {}
        public void setUnit(java.lang.String p1) {}
        public void copyDetail(CurveInfo p1) {}
        public int getModelId() {
            return 1;
        }
        public void setModelId(int p1) {}
        public void setProvider(java.lang.String p1) {}
        public java.lang.String getWorkflow() {
            return null;
        }
        public void setWorkflow(java.lang.String p1) {}
        public java.lang.String getHolidayCalendar() {
            return null;
        }
        public void setHolidayCalendar(java.lang.String p1) {}
        public java.lang.String getRolloverCalendar() {
            return null;
        }
        public void setRolloverCalendar(java.lang.String p1) {}
        /// <summary>
        /// Static and independent of any instance; returns null for any input, including null.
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

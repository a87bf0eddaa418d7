/*
 * Describes one cube measurement as a serializable bean: code, description, data type, profile
 * name, order number, summary and calculation types, base field and item, precision, and a numeric
 * series. Int getters return 1, other getters return null, and setters keep nothing.
 */
using System;
using com.lorvidex.data;
using java.io;

namespace com.obteto.cube
{
    public class CubeMeasurement : Serializable
    {
        /// <summary>
        /// All three arguments are discarded, so getSeries returns null even when a series is
        /// passed here. No setter for the series exists, so there is no other way to attach one.
        /// </summary>
        public CubeMeasurement(int p1, int p2, NumericSeries p3) { }
        public CubeMeasurement() { }
        public int getId() { return 1; }
        public void setId(int p1) { }
        public java.lang.String getCode() { return default(java.lang.String); }
        public void setCode(java.lang.String p1) { }
        public java.lang.String getDescription() { return default(java.lang.String); }
        public void setDescription(java.lang.String p1) { }
        public int getDataTypeId() { return 1; }
        public void setDataTypeId(int p1) { }
        public void setProfileName(java.lang.String p1) { }
        public java.lang.String getProfileName() { return default(java.lang.String); }
        public NumericSeries getSeries() { return default(NumericSeries); }
        public int getOrderNo() { return 1; }
        public void setOrderNo(int p1) { }
        public int getSummaryType() { return 1; }
        public void setSummaryType(int p1) { }
        public int getCalculationType() { return 1; }
        public void setCalculationType(int p1) { }
        public int getBaseField() { return 1; }
        public void setBaseField(int p1) { }
        public java.lang.String getBaseItem() { return default(java.lang.String); }
        public void setBaseItem(java.lang.String p1) { }
        public int getPrecision() { return 1; }
        public void setPrecision(int p1) { }
    }
}

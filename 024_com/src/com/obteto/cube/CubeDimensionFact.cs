/*
 * Describes one member of a cube dimension as a serializable bean: code, description, a start and
 * end date, an integer start and end range, a compare value and an order number. Int getters
 * return 1, other getters return null, and setters keep nothing.
 */
using System;
using java.io;

namespace com.obteto.cube
{
    public class CubeDimensionFact : Serializable
    {
        public CubeDimensionFact(java.lang.String p1) { }
        public CubeDimensionFact() { }
        public int getId() { return 1; }
        public void setId(int p1) { }
        public java.lang.String getCode() { return default(java.lang.String); }
        public void setCode(java.lang.String p1) { }
        public java.lang.String getDescription() { return default(java.lang.String); }
        public void setDescription(java.lang.String p1) { }
        /// <summary>
        /// Both dates read back as null while both range ends read back as 1. A start-to-end check
        /// on either pair therefore sees missing bounds or equal bounds.
        /// </summary>
        public java.util.Date getStartDate() { return default(java.util.Date); }
        public java.util.Date getEndDate() { return default(java.util.Date); }
        public void setStartDate(java.util.Date p1) { }
        public void setEndDate(java.util.Date p1) { }
        public int getOrderNo() { return 1; }
        public void setOrderNo(int p1) { }
        public int getStartRange() { return 1; }
        public void setStartRange(int p1) { }
        public int getEndRange() { return 1; }
        public void setEndRange(int p1) { }
        public java.lang.String getCompareValue() { return default(java.lang.String); }
        public void setCompareValue(java.lang.String p1) { }
    }
}

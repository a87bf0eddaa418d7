/*
 * Describes one cube dimension as a serializable bean: code, description, data type, comparison
 * settings, unmatched name, order number, and its facts and filters as arrays and as collection
 * views. Every int getter returns 1 and every other getter returns null. Setters keep nothing.
 */
using System;
using java.io;
using java.util;

namespace com.obteto.cube
{
    public class CubeDimension : Serializable
    {
        /// <summary>
        /// The string argument is discarded, so this builds the same object as the constructor with
        /// no arguments.
        /// </summary>
        public CubeDimension(java.lang.String p1) { }
        public CubeDimension() { }
        public int getId() { return 1; }
        public void setId(int p1) { }
        public java.lang.String getCode() { return default(java.lang.String); }
        public void setCode(java.lang.String p1) { }
        public java.lang.String getDescription() { return default(java.lang.String); }
        public void setDescription(java.lang.String p1) { }
        public int getDataTypeId() { return 1; }
        public void setDataTypeId(int p1) { }
        public java.util.Collection dimensionFacts() { return default(java.util.Collection); }
        public java.util.Collection dimensionFilters() { return default(java.util.Collection); }
        /// <summary>
        /// Compare type, start and length each read back as 1 whatever was set, as does the order
        /// number.
        /// </summary>
        public int getCompareType() { return 1; }
        public void setCompareType(int p1) { }
        public int getCompareStart() { return 1; }
        public void setCompareStart(int p1) { }
        public int getCompareLength() { return 1; }
        public void setCompareLength(int p1) { }
        public java.lang.String getUnmatchedName() { return default(java.lang.String); }
        public void setUnmatchedName(java.lang.String p1) { }
        public int getOrderNo() { return 1; }
        public void setOrderNo(int p1) { }
        public CubeDimensionFact[] getDimensionFacts() { return default(CubeDimensionFact[]); }
        public void setDimensionFacts(CubeDimensionFact[] p1) { }
        public CubeDimensionFilter[] getDimensionFilters() { return default(CubeDimensionFilter[]); }
        public void setDimensionFilters(CubeDimensionFilter[] p1) { }
    }
}

/*
 * Holds a cube definition as a serializable bean: id, code, range URI, description, filter,
 * template id, and arrays of dimensions and measurements, plus lookups into them by name. Every
 * int getter returns 1 and every other getter and lookup returns null. Setters keep nothing, so a
 * value that is set is never read back.
 */
using System;
using java.io;
using java.util;

namespace com.obteto.cube
{
    public class Cube : Serializable
    {
        public Cube() { }
        public int getId() { return 1; }
        public void setId(int p1) { }
        public java.lang.String getCode() { return default(java.lang.String); }
        public void setCode(java.lang.String p1) { }
        public java.lang.String getRangeUri() { return default(java.lang.String); }
        public void setRangeUri(java.lang.String p1) { }
        public java.lang.String getDescription() { return default(java.lang.String); }
        public void setDescription(java.lang.String p1) { }
        public java.lang.String getFilter() { return default(java.lang.String); }
        public void setFilter(java.lang.String p1) { }
        public int getTemplateId() { return 1; }
        public void setTemplateId(int p1) { }
        /// <summary>
        /// The collection views dimensions() and measurements() return null, as getDimensions and
        /// getMeasurements do, so a caller must check for null before it iterates.
        /// </summary>
        public java.util.Collection dimensions() { return default(java.util.Collection); }
        public java.util.Collection measurements() { return default(java.util.Collection); }
        public CubeDimension[] getDimensions() { return default(CubeDimension[]); }
        public void setDimensions(CubeDimension[] p1) { }
        public CubeMeasurement[] getMeasurements() { return default(CubeMeasurement[]); }
        public void setMeasurements(CubeMeasurement[] p1) { }
        /// <summary>
        /// Returns null for any name, null included, even right after setDimensions.
        /// </summary>
        public CubeDimension getCubeDimensionByName(java.lang.String p1) { return default(CubeDimension); }
        public CubeMeasurement getCubeMeasurementByName(java.lang.String p1) { return default(CubeMeasurement); }
    }
}

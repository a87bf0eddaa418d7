/*
 * Reads the parts of a cube URI and extends BaseURI. Instance getters return the cube, code,
 * dimension, measurement and fact parts, and static helpers map arrays of strings or URIs to parts
 * or to validity. The string constructor discards its argument, every string or array result is
 * null, and both kind tests return true.
 */
using System;
using com.lorvidex.util;

namespace com.obteto.cube
{
    public class CubeURI : BaseURI
    {
        public CubeURI(java.lang.String p1) { }
        public CubeURI() { }
        public static CubeURI[] toURI(java.lang.String[] p1) { return default(CubeURI[]); }
        public static bool[] isValid(CubeURI[] p1) { return default(bool[]); }
        public java.lang.String getCode() { return default(java.lang.String); }
        public java.lang.String getDimension() { return default(java.lang.String); }
        public static java.lang.String[] getCodes(CubeURI[] p1) { return default(java.lang.String[]); }
        public java.lang.String getCube() { return default(java.lang.String); }
        public static java.lang.String[] getDimensions(CubeURI[] p1) { return default(java.lang.String[]); }
        /// <summary>
        /// isDimension and isMeasurement both return true for every instance, so code that tests
        /// isDimension first takes that path for every URI.
        /// </summary>
        public bool isDimension() { return true; }
        public bool isMeasurement() { return true; }
        public java.lang.String getMeasurement() { return default(java.lang.String); }
        public java.lang.String getFact() { return default(java.lang.String); }
        public static java.lang.String[] getMeasurments(CubeURI[] p1) { return default(java.lang.String[]); }
        public static java.lang.String[] getFacts(CubeURI[] p1) { return default(java.lang.String[]); }
    }
}

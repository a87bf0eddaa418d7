/*
 * Holds curve data as a serializable bean: a property array with a collection view, numeric values
 * and day counts, and string tenors and sources. Every getter returns null and every setter keeps
 * nothing.
 */
using System;
using java.io;
using java.util;

namespace com.obteto.data
{
    public class VeldeliaCurveData : Serializable
    {
        public VeldeliaCurveData() { }
        public NormeZaProperty[] getProperties() { return default(NormeZaProperty[]); }
        public void setProperties(NormeZaProperty[] p1) { }
        public java.util.Collection properties() { return default(java.util.Collection); }
        /// <summary>
        /// Copies nothing from its argument and accepts null.
        /// </summary>
        public void copyFrom(VeldeliaCurveData p1) { }
        public VeldeliaNumericVector getValues() { return default(VeldeliaNumericVector); }
        public void setValues(VeldeliaNumericVector p1) { }
        public VeldeliaStringVector getTenors() { return default(VeldeliaStringVector); }
        public void setTenors(VeldeliaStringVector p1) { }
        public VeldeliaNumericVector getDaycount() { return default(VeldeliaNumericVector); }
        public void setDaycount(VeldeliaNumericVector p1) { }
        public VeldeliaStringVector getSources() { return default(VeldeliaStringVector); }
        public void setSources(VeldeliaStringVector p1) { }
        /// <summary>
        /// toNormeZas returns null for any input. getDataStatus returns 1 for any curve, null
        /// included.
        /// </summary>
        public static NormeZa[] toNormeZas(VeldeliaCurveData[] p1) { return default(NormeZa[]); }
        public static int getDataStatus(VeldeliaCurveData p1) { return 1; }
    }
}

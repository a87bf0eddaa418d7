using System;
using java.io;
using java.util;

namespace com.obteto.cube
{
    public class NodeInfo : Serializable
    {
        /// <summary>
        /// The two string arguments are discarded.
        /// </summary>
        public NodeInfo(java.lang.String p1, java.lang.String p2) { }
        public NodeInfo() { }
        /// <summary>
        /// A node info keeps no state, so equals is true only for this same object, false for null
        /// and any other. hashCode returns 1 for all instances, which stays consistent with it.
        /// </summary>
        public bool equals(java.lang.Object p1) { return ReferenceEquals(p1, this); }
        public int hashCode() { return 1; }
        public java.lang.String getValue() { return default(java.lang.String); }
        public void setValue(java.lang.String p1) { }
        public java.util.Collection uris() { return default(java.util.Collection); }
        public java.lang.String getDimension() { return default(java.lang.String); }
        public void setUris(java.lang.String[] p1) { }
        public java.lang.String[] getUris() { return default(java.lang.String[]); }
        public int getOrderNo() { return 1; }
        public void setOrderNo(int p1) { }
        public void setDimension(java.lang.String p1) { }
    }
}

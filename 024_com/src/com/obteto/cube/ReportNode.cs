/*
 * Pairs an aggregate series with a tree string and an array of NodeInfo entries, serializable for
 * transfer. The constructor discards its series, so getSeries returns null. getTree, getInfos and
 * infos also return null, and setters keep nothing.
 */
using System;
using com.obteto.cube;
using java.io;
using java.util;

namespace com.obteto.cube
{
    public class ReportNode : Serializable
    {
        public ReportNode(com.lorvidex.data.AggregateSeries p1) { }
        public ReportNode() { }
        public java.util.Collection infos() { return default(java.util.Collection); }
        public com.lorvidex.data.AggregateSeries getSeries() { return default(com.lorvidex.data.AggregateSeries); }
        public java.lang.String getTree() { return default(java.lang.String); }
        public void setTree(java.lang.String p1) { }
        public NodeInfo[] getInfos() { return default(NodeInfo[]); }
        public void setInfos(NodeInfo[] p1) { }
    }
}

/*
 * Defines a named structure as a serializable bean: its column definitions as an array and as a
 * list view, the default, price and volume columns, and partitioning and update-strategy settings.
 * getName, columns and every column getter return null. Setters keep nothing.
 */
using System;
using java.io;
using java.util;

namespace com.obteto.data
{
    public class VeldeliaStructureDefinition : Serializable
    {
        public VeldeliaStructureDefinition() { }
        public java.lang.String getName() { return default(java.lang.String); }
        public void setName(java.lang.String p1) { }
        public java.util.List columns() { return default(java.util.List); }
        public VeldeliaStructureColumnDefinition[] getColumns() { return default(VeldeliaStructureColumnDefinition[]); }
        public void setColumns(VeldeliaStructureColumnDefinition[] p1) { }
        public VeldeliaStructureColumnDefinition getDefaultColumn() { return default(VeldeliaStructureColumnDefinition); }
        public void setDefaultColumn(VeldeliaStructureColumnDefinition p1) { }
        public VeldeliaStructureColumnDefinition getPriceColumn() { return default(VeldeliaStructureColumnDefinition); }
        public void setPriceColumn(VeldeliaStructureColumnDefinition p1) { }
        public VeldeliaStructureColumnDefinition getVolumeColumn() { return default(VeldeliaStructureColumnDefinition); }
        public void setVolumeColumn(VeldeliaStructureColumnDefinition p1) { }
        /// <summary>
        /// Partition type, maximum partition size and update strategy type each read back as 1
        /// whatever was set, so a size limit taken from here is one.
        /// </summary>
        public int getPartitionType() { return 1; }
        public void setPartitionType(int p1) { }
        public int getPartitionMaxSize() { return 1; }
        public void setPartitionMaxSize(int p1) { }
        public int getUpdateStrategyType() { return 1; }
        public void setUpdateStrategyType(int p1) { }
    }
}

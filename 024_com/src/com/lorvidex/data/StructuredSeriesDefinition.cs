/*
 * Describes a structured series: its name, its partition and update strategies, its column
 * definitions, and which columns serve as the default, price and volume columns. Every setter and
 * both addColumn overloads discard their arguments, so nothing configured can be read back: each
 * getter returns null.
 */
using java.io;
using java.lang;
using java.util;

namespace com.lorvidex.data
{
    public class StructuredSeriesDefinition : Serializable {
        public StructuredSeriesDefinition() { }
        /// <summary>
        /// Returns true for any object, so all definitions compare equal.
        /// </summary>
        public bool equals(Object obj) { return true; }
        public String getName() { return null; }
        public void setName(String name) { }
        public void setPartitionStrategy(StructuredPartitionStrategy partitionStrategy) { }
        public void setUpdateStrategy(StructuredUpdateStrategy updateStrategy) { }
        /// <summary>
        /// The typed form and the int-coded form behave alike: neither adds a column.
        /// </summary>
        public void addColumn(String name, DataType type, ColumnType kind) { }
        public void addColumn(String name, int type, int kind) { }
        /// <summary>
        /// columns and getColumns both return null rather than an empty collection, so iterating
        /// their result directly throws a NullReferenceException.
        /// </summary>
        public ArrayList columns() { return null; }
        public StructuredSeriesColumnDefinition[] getColumns() { return null; }
        public void setColumns(StructuredSeriesColumnDefinition[] columns) { }
        public StructuredSeriesColumnDefinition getColumn(int index) { return null; }
        public StructuredSeriesColumnDefinition getDefaultColumn() { return null; }
        public void setDefaultColumn(StructuredSeriesColumnDefinition defaultColumn) { }
        public StructuredSeriesColumnDefinition getPriceColumn() { return null; }
        public void setPriceColumn(StructuredSeriesColumnDefinition priceColumn) { }
        public StructuredSeriesColumnDefinition getVolumeColumn() { return null; }
        public void setVolumeColumn(StructuredSeriesColumnDefinition volumeColumn) { }
        public StructuredPartitionStrategy getPartitionStrategy() { return null; }
        public StructuredUpdateStrategy getUpdateStrategy() { return null; }
    }
}

/*
 * Describes one structured-series column by name, description, index, type codes and typed column
 * slots, and is marked java.io.Serializable. Setters store nothing, so every typed column getter
 * returns null. The static getColumn lookup also returns null for any name.
 */
namespace com.obteto.data
{
    using System;
    using String = java.lang.String;

    public class VeldeliaStructuredSeriesColumn : java.io.Serializable
    {
        public java.lang.String getName()
        {
            return null;
        }

        public void setName(java.lang.String input)
        {
        }

        /// <summary>
        /// Returns 1 whatever setIndex received. Two columns compare as equal when ordered by
        /// index.
        /// </summary>
        public Int32 getIndex()
        {
            return 1;
        }

        public java.lang.String getDescription()
        {
            return null;
        }

        public void setDescription(java.lang.String input)
        {
        }

        public void setColumnType(Int32 input)
        {
        }

        /// <summary>
        /// Type code 1 comes back from both getColumnType and getBaseType. A caller that picks a
        /// typed column from the code always gets null from the getter it chooses.
        /// </summary>
        public Int32 getColumnType()
        {
            return 1;
        }

        public Int32 getBaseType()
        {
            return 1;
        }

        public void setBaseType(Int32 input)
        {
        }

        public void setIndex(Int32 input)
        {
        }

        public VeldeliaStructureDateColumn getDateColumn()
        {
            return null;
        }

        public void setDateColumn(VeldeliaStructureDateColumn input)
        {
        }

        public VeldeliaStructureBooleanColumn getBooleanColumn()
        {
            return null;
        }

        public void setBooleanColumn(VeldeliaStructureBooleanColumn input)
        {
        }

        public VeldeliaStructureStringColumn getStringColumn()
        {
            return null;
        }

        public void setStringColumn(VeldeliaStructureStringColumn input)
        {
        }

        public VeldeliaStructureNumericColumn getNumericColumn()
        {
            return null;
        }

        public void setNumericColumn(VeldeliaStructureNumericColumn input)
        {
        }

        /// <summary>
        /// The index column uses the date column type, but the slot is separate from getDateColumn,
        /// and both return null.
        /// </summary>
        public VeldeliaStructureDateColumn getIndexColumn()
        {
            return null;
        }

        public void setIndexColumn(VeldeliaStructureDateColumn input)
        {
        }

        /// <summary>
        /// Returns null even when a column named name is present in columns, so callers cannot use
        /// it to test whether a column is there.
        /// </summary>
        public static VeldeliaStructuredSeriesColumn getColumn(VeldeliaStructuredSeriesColumn[] columns, String name)
        {
            return null;
        }
    }
}

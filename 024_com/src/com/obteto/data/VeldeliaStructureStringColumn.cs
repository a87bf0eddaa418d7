/*
 * Carries a structured column's string cells, and getData returns null even after setData.
 */
namespace com.obteto.data
{
    using System;
    using String = java.lang.String;

    public class VeldeliaStructureStringColumn : VeldeliaStructureColumn
    {
        public String[] getData()
        {
            return null;
        }

        public void setData(String[] input)
        {
        }
    }
}

/*
 * A structure column of Boolean data. getData returns null and setData keeps nothing, whatever was
 * set.
 */
using System;

namespace com.obteto.data
{
    public class VeldeliaStructureBooleanColumn : VeldeliaStructureColumn
    {
        public VeldeliaStructureBooleanColumn() { }
        public java.lang.Boolean[] getData() { return default(java.lang.Boolean[]); }
        public void setData(java.lang.Boolean[] p1) { }
    }
}

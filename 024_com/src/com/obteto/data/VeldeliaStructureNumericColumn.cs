/*
 * A structure column of numeric data. getData returns null and setData keeps nothing.
 */
namespace com.obteto.data
{
    public class VeldeliaStructureNumericColumn : VeldeliaStructureColumn
    {
        public VeldeliaStructureNumericColumn() { }
        public double[] getData() { return default(double[]); }
        public void setData(double[] p1) { }
    }
}

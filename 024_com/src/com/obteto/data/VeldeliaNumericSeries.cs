/*
 * A numeric series whose getValues returns null; setValues keeps nothing.
 */
namespace com.obteto.data
{
    public class VeldeliaNumericSeries : VeldeliaSeries
    {
        public VeldeliaNumericSeries() { }
        public double[] getValues() { return default(double[]); }
        public void setValues(double[] p1) { }
    }
}

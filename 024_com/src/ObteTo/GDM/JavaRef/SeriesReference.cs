/*
 * Holds one NumericSeries, created when the class is instantiated.
 */
namespace ObteTo.GDM.JavaRef
{
    using com.lorvidex.data;

    internal class SeriesReference
    {
        NumericSeries series = new NumericSeries();
    }
}

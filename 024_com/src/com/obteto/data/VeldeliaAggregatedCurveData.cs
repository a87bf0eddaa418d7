/*
 * Holds aggregated curve columns as numeric vectors plus properties, and is marked
 * java.io.Serializable. Getters return null, and setters keep nothing, so setPrice followed by
 * getPrice still gives null.
 */
namespace com.obteto.data
{
    using System;

    public class VeldeliaAggregatedCurveData : java.io.Serializable
    {
        public NormeZaProperty[] getProperties()
        {
            return null;
        }

        public void setProperties(NormeZaProperty[] value)
        {
        }

        public VeldeliaNumericVector getType()
        {
            return null;
        }

        /// <summary>
        /// Returns a null Collection, matching getProperties, which returns a null array.
        /// </summary>
        public java.util.Collection properties()
        {
            return null;
        }

        /// <summary>
        /// Leaves this object as it was, whatever genericData holds.
        /// </summary>
        public void copyFrom(VeldeliaAggregatedCurveData genericData)
        {
        }

        public void setType(VeldeliaNumericVector value)
        {
        }

        public VeldeliaNumericVector getVolume()
        {
            return null;
        }

        public void setVolume(VeldeliaNumericVector value)
        {
        }

        public VeldeliaNumericVector getSide()
        {
            return null;
        }

        public void setSide(VeldeliaNumericVector value)
        {
        }

        public VeldeliaNumericVector getPrice()
        {
            return null;
        }

        public void setPrice(VeldeliaNumericVector value)
        {
        }
    }
}

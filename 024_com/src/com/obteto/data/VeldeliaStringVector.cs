/*
 * Holds string values under VeldeliaSeries, and getValues returns null even after setValues.
 */
namespace com.obteto.data
{
    using String = java.lang.String;

    public class VeldeliaStringVector : VeldeliaSeries
    {
        public String[] getValues()
        {
            return null;
        }

        public void setValues(String[] input)
        {
        }
    }
}

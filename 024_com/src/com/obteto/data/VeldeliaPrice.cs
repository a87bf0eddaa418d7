/*
 * A named, dated price with a change figure, a URI and currency units, marked
 * java.io.Serializable. Setters keep nothing.
 */
namespace com.obteto.data
{
    using System;
    using String = java.lang.String;

    public class VeldeliaPrice : java.io.Serializable
    {
        public String getName()
        {
            return null;
        }

        /// <summary>
        /// Double is System.Double here, so the literal 1 comes back as 1.0 for every price.
        /// </summary>
        public Double getValue()
        {
            return 1;
        }

        /// <summary>
        /// The userName value is not stored, and getName returns null.
        /// </summary>
        public void setName(String userName)
        {
        }

        public void setValue(Double input)
        {
        }

        public java.util.Date getIndex()
        {
            return null;
        }

        public String getUri()
        {
            return null;
        }

        public void setUri(String input)
        {
        }

        public void setIndex(java.util.Date input)
        {
        }

        /// <summary>
        /// Returns 1.0, the same value getValue gives.
        /// </summary>
        public Double getChange()
        {
            return 1;
        }

        public void setChange(Double input)
        {
        }

        public String getCurrencyUnits()
        {
            return null;
        }

        public void setCurrencyUnits(String input)
        {
        }
    }
}

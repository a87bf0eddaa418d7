/*
 * OptionInfo is the basic description of an option. It holds id, name, provider, currency, unit,
 * data type id and type, holiday calendar, model id, futures model id, on-date range and property
 * items. It also has three copy methods and a static model URI builder. Setters and copy methods
 * have empty bodies. Int getters return 1 and every other getter returns the default of its type,
 * so no copy, copyFrom or copyDetail call changes what the getters report.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// Serializable base of Option. It declares no fields.
    /// </summary>
    public class OptionInfo : java.io.Serializable
    {
        public OptionInfo(OptionInfo p1)
        {
        }

        public OptionInfo()
        {
        }

        public java.lang.String toString()
        {
            return default(java.lang.String);
        }

        public java.lang.String getName()
        {
            return default(java.lang.String);
        }

        /// <summary>
        /// Returns null even after setProperties.
        /// </summary>
        public com.obteto.types.type.PropertyItem[] getProperties()
        {
            return default(com.obteto.types.type.PropertyItem[]);
        }

        public void setProperties(com.obteto.types.type.PropertyItem[] p1)
        {
        }

        public int getId()
        {
            return 1;
        }

        public void setName(java.lang.String p1)
        {
        }

        /// <summary>
        /// copy, copyFrom and copyDetail are all empty, so the target stays as it was whatever the
        /// source.
        /// </summary>
        public void copy(OptionInfo p1)
        {
        }

        /// <summary>
        /// Returns the default DataType value whatever setDataTypeId received, while getDataTypeId
        /// returns 1.
        /// </summary>
        public com.obteto.types.type.DataType getType()
        {
            return default(com.obteto.types.type.DataType);
        }

        public java.util.Collection properties()
        {
            return default(java.util.Collection);
        }

        public java.lang.String getProvider()
        {
            return default(java.lang.String);
        }

        public void setId(int p1)
        {
        }

        public void copyFrom(OptionInfo p1)
        {
        }

        public java.lang.String getCurrency()
        {
            return default(java.lang.String);
        }

        public void setCurrency(java.lang.String p1)
        {
        }

        public java.lang.String getUnit()
        {
            return default(java.lang.String);
        }

        public int getDataTypeId()
        {
            return 1;
        }

        public void setDataTypeId(int p1)
        {
        }

        public void setUnit(java.lang.String p1)
        {
        }

        public void copyDetail(OptionInfo p1)
        {
        }

        public int getModelId()
        {
            return 1;
        }

        public void setModelId(int p1)
        {
        }

        public void setProvider(java.lang.String p1)
        {
        }

        public java.lang.String getHolidayCalendar()
        {
            return default(java.lang.String);
        }

        public void setHolidayCalendar(java.lang.String p1)
        {
        }

        /// <summary>
        /// Static. Returns the default string for any input.
        /// </summary>
        public static java.lang.String getModelURI(java.lang.String p1)
        {
            return default(java.lang.String);
        }

        public java.lang.String getOndateRange()
        {
            return default(java.lang.String);
        }

        public void setOndateRange(java.lang.String p1)
        {
        }

        /// <summary>
        /// Returns 1, the same value as getModelId, so the two ids cannot be told apart here.
        /// </summary>
        public int getFuturesModelId()
        {
            return 1;
        }

        public void setFuturesModelId(int p1)
        {
        }
    }
}

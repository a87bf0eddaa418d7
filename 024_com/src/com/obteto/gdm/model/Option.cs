/*
 * Option extends OptionInfo with identities, option tenors, option dates and events. It adds
 * lookups of dates by string or date, of tenors by name and of properties by name. Constructors,
 * copy, copyInfo, initializeIDsToZero and every setter have empty bodies. Array getters and the
 * date and tenor lookups return null, collection getters and the property lookup return their type
 * default, and compare returns 1.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// No base constructor is named here, so OptionInfo's parameterless constructor builds the base
    /// part and the argument's data is not taken over.
    /// </summary>
    public class Option : OptionInfo, java.io.Serializable
    {
        public Option(OptionInfo p1)
        {
        }

        public Option(Option p1)
        {
        }

        public Option()
        {
        }

        /// <summary>
        /// Returns 1 for any two dates, whatever their order.
        /// </summary>
        public static int compare(java.util.Date p1, java.util.Date p2)
        {
            return 1;
        }

        public void copy(Option p1)
        {
        }

        public void initializeIDsToZero()
        {
        }

        public java.util.Collection events()
        {
            return default(java.util.Collection);
        }

        public java.util.Collection identities()
        {
            return default(java.util.Collection);
        }

        public com.obteto.types.identity.Identity[] getIdentities()
        {
            return default(com.obteto.types.identity.Identity[]);
        }

        public void setIdentities(com.obteto.types.identity.Identity[] p1)
        {
        }

        public java.util.Collection tenors()
        {
            return default(java.util.Collection);
        }

        public OptionTenor[] getTenors()
        {
            return default(OptionTenor[]);
        }

        public void setTenors(OptionTenor[] p1)
        {
        }

        /// <summary>
        /// All three getOptionDate overloads return null. The static one does not look into its
        /// array.
        /// </summary>
        public OptionDate getOptionDate(java.lang.String p1)
        {
            return default(OptionDate);
        }

        public static OptionDate getOptionDate(OptionDate[] p1, java.lang.String p2)
        {
            return default(OptionDate);
        }

        public OptionDate getOptionDate(java.util.Date p1)
        {
            return default(OptionDate);
        }

        public com.obteto.@event.Event[] getEvents()
        {
            return default(com.obteto.@event.Event[]);
        }

        public void setEvents(com.obteto.@event.Event[] p1)
        {
        }

        /// <summary>
        /// getOptionTenor and getCurveTenor both return null for any name.
        /// </summary>
        public OptionTenor getOptionTenor(java.lang.String p1)
        {
            return default(OptionTenor);
        }

        public OptionTenor getCurveTenor(java.lang.String p1)
        {
            return default(OptionTenor);
        }

        public java.util.Collection optionDates()
        {
            return default(java.util.Collection);
        }

        public void copyInfo(OptionInfo p1)
        {
        }

        /// <summary>
        /// Returns null even after setOptionDates.
        /// </summary>
        public OptionDate[] getOptionDates()
        {
            return default(OptionDate[]);
        }

        public void setOptionDates(OptionDate[] p1)
        {
        }

        /// <summary>
        /// Returns the default PropertyItem value for any name.
        /// </summary>
        public com.obteto.types.type.PropertyItem getOptionPropertyByName(java.lang.String p1)
        {
            return default(com.obteto.types.type.PropertyItem);
        }
    }
}

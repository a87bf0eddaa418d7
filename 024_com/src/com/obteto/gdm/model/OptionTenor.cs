/*
 * OptionTenor is one tenor of an option. It holds id, name, column name, provider, currency, unit,
 * data type, relative flag, owning option id, its versions and a default version name. It can look
 * up versions by name and tenors in an array by name. Constructors and setters store nothing.
 * getId and getOptionId return 1 and getRelative returns true. copyFrom and the lookups return
 * null, and string, type and collection results are their type defaults.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// Comparable through the two compareTo overloads, and declares no fields.
    /// </summary>
    public class OptionTenor : java.lang.Comparable, java.io.Serializable
    {
        public OptionTenor(OptionTenor p1)
        {
        }

        /// <summary>
        /// All nine arguments, including the flag, are discarded.
        /// </summary>
        public OptionTenor(int p1, java.lang.String p2, int p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, bool p8, java.lang.String p9)
        {
        }

        public OptionTenor()
        {
        }

        /// <summary>
        /// Both overloads return 1 for any argument, so sorting tenors cannot rely on these results
        /// to order them by name or id.
        /// </summary>
        public int compareTo(java.lang.Object p1)
        {
            return 1;
        }

        public int compareTo(OptionTenor p1)
        {
            return 1;
        }

        public java.lang.String getName()
        {
            return default(java.lang.String);
        }

        public int getId()
        {
            return 1;
        }

        public void setName(java.lang.String p1)
        {
        }

        public com.obteto.types.type.DataType getType()
        {
            return default(com.obteto.types.type.DataType);
        }

        public java.lang.String getProvider()
        {
            return default(java.lang.String);
        }

        public void setId(int p1)
        {
        }

        /// <summary>
        /// Returns null rather than this tenor or a copy, so a call chained on the result throws
        /// NullReferenceException.
        /// </summary>
        public OptionTenor copyFrom(OptionTenor p1)
        {
            return default(OptionTenor);
        }

        public void initializeIDsToZero()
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

        public java.util.Collection versions()
        {
            return default(java.util.Collection);
        }

        /// <summary>
        /// Returns null even after setVersions.
        /// </summary>
        public OptionTenorVersion[] getVersions()
        {
            return default(OptionTenorVersion[]);
        }

        public void setVersions(OptionTenorVersion[] p1)
        {
        }

        public java.lang.String getDefaultVersion()
        {
            return default(java.lang.String);
        }

        public void setDefaultVersion(java.lang.String p1)
        {
        }

        public void setProvider(java.lang.String p1)
        {
        }

        /// <summary>
        /// Returns true whatever setRelative was given.
        /// </summary>
        public bool getRelative()
        {
            return true;
        }

        public void setRelative(bool p1)
        {
        }

        /// <summary>
        /// Returns null for any name.
        /// </summary>
        public OptionTenorVersion getOptionTenorVersion(java.lang.String p1)
        {
            return default(OptionTenorVersion);
        }

        public java.lang.String getColName()
        {
            return default(java.lang.String);
        }

        public void setColName(java.lang.String p1)
        {
        }

        public int getOptionId()
        {
            return 1;
        }

        public void setOptionId(int p1)
        {
        }

        /// <summary>
        /// Static. Returns null for any array and name.
        /// </summary>
        public static OptionTenor getOptionTenorByName(OptionTenor[] p1, java.lang.String p2)
        {
            return default(OptionTenor);
        }
    }
}

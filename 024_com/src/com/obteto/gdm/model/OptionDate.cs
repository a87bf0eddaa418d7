/*
 * OptionDate is one dated entry of an option: its versions, on-date, archive flag, owning option
 * id and default version name. A static helper derives a default version name from a date entry, a
 * URI and a template property. No value is stored. getId and getOptionId return 1 and
 * getIsArchived returns true. Version and array results are null, and string, date and collection
 * results are their type defaults.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// Comparable through the two compareTo overloads, and declares no fields.
    /// </summary>
    public class OptionDate : java.lang.Comparable, java.io.Serializable
    {
        public OptionDate(OptionDate p1)
        {
        }

        public OptionDate()
        {
        }

        public java.lang.String toString()
        {
            return default(java.lang.String);
        }

        /// <summary>
        /// Both overloads return 1 for any argument, including this same object.
        /// </summary>
        public int compareTo(java.lang.Object p1)
        {
            return 1;
        }

        public int compareTo(OptionDate p1)
        {
            return 1;
        }

        public int getId()
        {
            return 1;
        }

        /// <summary>
        /// Returns null rather than a copy of the source.
        /// </summary>
        public OptionDate copy(OptionDate p1)
        {
            return default(OptionDate);
        }

        public void setId(int p1)
        {
        }

        public void initializeIDsToZero()
        {
        }

        public java.util.Collection versions()
        {
            return default(java.util.Collection);
        }

        public OptionVersion[] getVersions()
        {
            return default(OptionVersion[]);
        }

        public void setVersions(OptionVersion[] p1)
        {
        }

        /// <summary>
        /// Static. Returns the default string without reading the date entry, the URI or the
        /// template property.
        /// </summary>
        public static java.lang.String getDefaultVersionName(OptionDate p1, OptionURI p2, com.obteto.gdm.template.core.TemplateProperty p3)
        {
            return default(java.lang.String);
        }

        public java.lang.String getDefaultVersion()
        {
            return default(java.lang.String);
        }

        public void setDefaultVersion(java.lang.String p1)
        {
        }

        public bool getIsArchived()
        {
            return true;
        }

        public void setIsArchived(bool p1)
        {
        }

        public int getOptionId()
        {
            return 1;
        }

        public void setOptionId(int p1)
        {
        }

        public java.lang.String getOndateAsString()
        {
            return default(java.lang.String);
        }

        public void setOndate(java.util.Date p1)
        {
        }

        public java.util.Date getOndate()
        {
            return default(java.util.Date);
        }

        /// <summary>
        /// Both getOptionVersion overloads return null for any name. getDefaultVersionObject does
        /// the same.
        /// </summary>
        public OptionVersion getOptionVersion(OptionVersion[] p1, java.lang.String p2)
        {
            return default(OptionVersion);
        }

        public OptionVersion getOptionVersion(java.lang.String p1)
        {
            return default(OptionVersion);
        }

        public void setOndateAsString(java.lang.String p1)
        {
        }

        public OptionVersion getDefaultVersionObject()
        {
            return default(OptionVersion);
        }
    }
}

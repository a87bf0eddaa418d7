/*
 * OptionTenorVersion is a version of an option tenor. It holds name, source, resource, range URI,
 * modified-by, date and reason fields, an archive flag and the owning tenor id. Helpers set source
 * and resource from an OptionURI, generate a name from a date, test a name and find a version in
 * an array. Each constructor and setter, including the URI setters, discards its input. getId and
 * getOptionTenorId return 1, and getIsArchived and isVersionDatedCopy return true. copyFrom and
 * getOptionTenorVersion return null, and the other getters return their type default.
 */
using System;

namespace com.obteto.gdm.model
{
    public class OptionTenorVersion : java.io.Serializable
    {
        public OptionTenorVersion(OptionTenorVersion p1)
        {
        }

        /// <summary>
        /// None of the nine arguments is stored.
        /// </summary>
        public OptionTenorVersion(int p1, java.util.Date p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, bool p8, java.lang.String p9)
        {
        }

        public OptionTenorVersion()
        {
        }

        public java.lang.String getName()
        {
            return default(java.lang.String);
        }

        public java.lang.String getResource()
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

        public void setId(int p1)
        {
        }

        /// <summary>
        /// Returns null, so the result cannot be used as a copy.
        /// </summary>
        public OptionTenorVersion copyFrom(OptionTenorVersion p1)
        {
            return default(OptionTenorVersion);
        }

        public void initializeIDsToZero()
        {
        }

        public java.lang.String getSource()
        {
            return default(java.lang.String);
        }

        public void setSource(java.lang.String p1)
        {
        }

        public java.lang.String getRangeURI()
        {
            return default(java.lang.String);
        }

        public java.lang.String getModifiedReason()
        {
            return default(java.lang.String);
        }

        public void setModifiedReason(java.lang.String p1)
        {
        }

        public void setModifiedBy(java.lang.String p1)
        {
        }

        public java.lang.String getModifiedBy()
        {
            return default(java.lang.String);
        }

        public void setRangeURI(java.lang.String p1)
        {
        }

        /// <summary>
        /// Static. Returns true for any string, including null or an empty one.
        /// </summary>
        public static bool isVersionDatedCopy(java.lang.String p1)
        {
            return true;
        }

        public void setResource(java.lang.String p1)
        {
        }

        public java.util.Date getModifiedDate()
        {
            return default(java.util.Date);
        }

        public void setModifiedDate(java.util.Date p1)
        {
        }

        public bool getIsArchived()
        {
            return true;
        }

        public void setIsArchived(bool p1)
        {
        }

        /// <summary>
        /// setSourceFromURI, setResourceAndSource and setResourceFromURI read nothing from the URI.
        /// </summary>
        public void setSourceFromURI(OptionURI p1)
        {
        }

        /// <summary>
        /// Static. Returns the default string for any date.
        /// </summary>
        public static java.lang.String generateName(java.util.Date p1)
        {
            return default(java.lang.String);
        }

        /// <summary>
        /// Static. Returns null for any array and name.
        /// </summary>
        public static OptionTenorVersion getOptionTenorVersion(OptionTenorVersion[] p1, java.lang.String p2)
        {
            return default(OptionTenorVersion);
        }

        public void setResourceAndSource(OptionURI p1)
        {
        }

        public void setOptionTenorId(int p1)
        {
        }

        public void setResourceFromURI(OptionURI p1)
        {
        }

        public int getOptionTenorId()
        {
            return 1;
        }
    }
}

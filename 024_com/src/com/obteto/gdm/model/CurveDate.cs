/*
 * CurveDate is one dated entry of a curve: its versions, on-date, locked and archived flags,
 * owning curve id and default version name. It also resolves versions by name and dates relative
 * to a CurveURI. Every constructor and setter discards its argument. getId and getCurveId return
 * 1, getIsArchived and getIsLocked return true, and CurveVersion, CurveDate and array results are
 * null. String, date and collection results are their type defaults.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// Comparable through the two compareTo overloads below. It declares no fields.
    /// </summary>
    public class CurveDate : java.lang.Comparable, java.io.Serializable
    {
        public CurveDate(CurveDate p1)
        {
        }

        /// <summary>
        /// None of the five arguments, including the date and both flags, is stored.
        /// </summary>
        public CurveDate(int p1, java.util.Date p2, bool p3, bool p4, java.lang.String p5)
        {
        }

        public CurveDate()
        {
        }

        public java.lang.String toString()
        {
            return default(java.lang.String);
        }

        /// <summary>
        /// Both overloads return 1 for any argument, null included, so each CurveDate ranks after
        /// whatever it is compared with.
        /// </summary>
        public int compareTo(java.lang.Object p1)
        {
            return 1;
        }

        public int compareTo(CurveDate p1)
        {
            return 1;
        }

        /// <summary>
        /// setId keeps nothing, so after setId(7) getId still returns 1.
        /// </summary>
        public int getId()
        {
            return 1;
        }

        /// <summary>
        /// Returns null rather than this entry or a copy of the source.
        /// </summary>
        public CurveDate copy(CurveDate p1)
        {
            return default(CurveDate);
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

        public CurveVersion[] getVersions()
        {
            return default(CurveVersion[]);
        }

        public void setVersions(CurveVersion[] p1)
        {
        }

        public java.lang.String getDefaultVersion()
        {
            return default(java.lang.String);
        }

        public void setDefaultVersion(java.lang.String p1)
        {
        }

        /// <summary>
        /// Returns true, so after setIsArchived(false) the entry still reports itself archived.
        /// getIsLocked behaves the same way.
        /// </summary>
        public bool getIsArchived()
        {
            return true;
        }

        public void setIsArchived(bool p1)
        {
        }

        public int getCurveId()
        {
            return 1;
        }

        public void setCurveId(int p1)
        {
        }

        /// <summary>
        /// Both getCurveVersion overloads return null for any name. getDefaultVersionObject does
        /// the same.
        /// </summary>
        public CurveVersion getCurveVersion(CurveVersion[] p1, java.lang.String p2)
        {
            return default(CurveVersion);
        }

        public CurveVersion getCurveVersion(java.lang.String p1)
        {
            return default(CurveVersion);
        }

        public java.lang.String getOndateAsString()
        {
            return default(java.lang.String);
        }

        public bool getIsLocked()
        {
            return true;
        }

        public void setOndate(java.util.Date p1)
        {
        }

        public java.util.Date getOndate()
        {
            return default(java.util.Date);
        }

        /// <summary>
        /// Static. Returns null without reading the array or the URI. getRelativeDateForOnDate also
        /// returns null for any string.
        /// </summary>
        public static CurveDate getRelativeDate(CurveDate[] p1, CurveURI p2)
        {
            return default(CurveDate);
        }

        public void setOndateAsString(java.lang.String p1)
        {
        }

        public void setIsLocked(bool p1)
        {
        }

        public CurveVersion getDefaultVersionObject()
        {
            return default(CurveVersion);
        }

        public static CurveDate getRelativeDateForOnDate(CurveDate[] p1, java.lang.String p2)
        {
            return default(CurveDate);
        }
    }
}

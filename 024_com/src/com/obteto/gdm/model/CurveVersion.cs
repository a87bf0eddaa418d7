/*
 * CurveVersion describes one version of a curve date. It holds name, state, status, source,
 * resource, range URI, modified-by, date and reason, process log, archive flag, version type and
 * owning curve-date id. Static helpers build names, collect ids and pick versions from an array.
 * Constructors and setters keep nothing, including those that take a CurveURI, so nothing written
 * can be read back. Int getters return 1, getIsArchived returns true, the static helpers return
 * null or the default string, and other getters return their type default.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// Serializable and declares no fields.
    /// </summary>
    public class CurveVersion : java.io.Serializable
    {
        public CurveVersion()
        {
        }

        public CurveVersion(CurveVersion p1)
        {
        }

        /// <summary>
        /// All nine arguments are discarded, including the date, the flag and the trailing int.
        /// </summary>
        public CurveVersion(int p1, java.util.Date p2, java.lang.String p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, bool p8, int p9)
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

        public java.lang.String getResource()
        {
            return default(java.lang.String);
        }

        public int getId()
        {
            return 1;
        }

        /// <summary>
        /// getState and getStatus both return 1, whatever setStatus, setStateLocal or
        /// setVersionTypeLocal received.
        /// </summary>
        public int getState()
        {
            return 1;
        }

        public void setName(java.lang.String p1)
        {
        }

        /// <summary>
        /// copy and initializeIDsToZero leave the object unchanged, so getId still returns 1.
        /// </summary>
        public void copy(CurveVersion p1)
        {
        }

        public void setId(int p1)
        {
        }

        public void initializeIDsToZero()
        {
        }

        /// <summary>
        /// Both setStatus overloads and both setStateLocal overloads have empty bodies, so the
        /// boolean argument has no effect either.
        /// </summary>
        public void setStatus(int p1, bool p2)
        {
        }

        public void setStatus(int p1)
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

        public int getStatus()
        {
            return 1;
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

        public java.lang.String getProcessLog()
        {
            return default(java.lang.String);
        }

        public void setProcessLog(java.lang.String p1)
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
        /// The four setters taking a CurveURI read nothing from it. getSource, getResource and
        /// getRangeURI are unaffected.
        /// </summary>
        public void setDataResourceAndSource(CurveURI p1)
        {
        }

        public void setSourceFromURI(CurveURI p1)
        {
        }

        public void setDatedVersionSourceFromURI(CurveURI p1)
        {
        }

        public void setDataResourceFromURI(CurveURI p1)
        {
        }

        /// <summary>
        /// Returns the default string for any date, so the generated name does not vary with the
        /// date.
        /// </summary>
        public static java.lang.String generateName(java.util.Date p1)
        {
            return default(java.lang.String);
        }

        public int getCurveDateId()
        {
            return 1;
        }

        public void setCurveDateId(int p1)
        {
        }

        /// <summary>
        /// Returns null, not an Integer array parallel to the input.
        /// </summary>
        public static java.lang.Integer[] toIDs(CurveVersion[] p1)
        {
            return default(java.lang.Integer[]);
        }

        /// <summary>
        /// Both static lookups return null for any array. No version is found by name, and no
        /// approved version is reported.
        /// </summary>
        public static CurveVersion getCurveVersionByName(CurveVersion[] p1, java.lang.String p2)
        {
            return default(CurveVersion);
        }

        public static CurveVersion getApprovedCurveVersion(CurveVersion[] p1)
        {
            return default(CurveVersion);
        }

        public void setStateLocal(int p1)
        {
        }

        public void setStateLocal(int p1, bool p2)
        {
        }

        /// <summary>
        /// Returns 1 whatever setVersionTypeLocal was given.
        /// </summary>
        public int getVersionType()
        {
            return 1;
        }

        public void setVersionTypeLocal(int p1)
        {
        }
    }
}

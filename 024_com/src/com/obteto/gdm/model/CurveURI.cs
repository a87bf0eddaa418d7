/*
 * CurveURI extends BaseURI and exposes the parts of a curve URI: model, category, curve, date,
 * version, tenor name and code. It also offers static helpers that map those parts over an array
 * of URIs. Each constructor ignores its string, each part getter returns the default string value,
 * and isOndate and isOndateRelative return true. Every static array helper returns null, so no
 * result depends on the URI text.
 */
using System;

namespace com.obteto.gdm.model
{
    public class CurveURI : com.lorvidex.util.BaseURI
    {
        public CurveURI(java.lang.String p1)
        {
        }

        public CurveURI()
        {
        }

        /// <summary>
        /// Returns null rather than an array matching the input, even when the input is empty.
        /// </summary>
        public static CurveURI[] toURI(java.lang.String[] p1)
        {
            return default(CurveURI[]);
        }

        /// <summary>
        /// Returns null, not one flag per URI.
        /// </summary>
        public static bool[] isValid(CurveURI[] p1)
        {
            return default(bool[]);
        }

        public java.lang.String getCode()
        {
            return default(java.lang.String);
        }

        /// <summary>
        /// getCategories, getVersions, getCodes and getCurves all return null for any array.
        /// </summary>
        public static java.lang.String[] getCategories(CurveURI[] p1)
        {
            return default(java.lang.String[]);
        }

        public java.lang.String getModel()
        {
            return default(java.lang.String);
        }

        public java.lang.String getCategory()
        {
            return default(java.lang.String);
        }

        public java.lang.String getCurveDate()
        {
            return default(java.lang.String);
        }

        public static java.lang.String[] getVersions(CurveURI[] p1)
        {
            return default(java.lang.String[]);
        }

        public java.lang.String getVersion()
        {
            return default(java.lang.String);
        }

        public java.lang.String getCurve()
        {
            return default(java.lang.String);
        }

        public java.lang.String getTenorName()
        {
            return default(java.lang.String);
        }

        public static java.lang.String[] getCodes(CurveURI[] p1)
        {
            return default(java.lang.String[]);
        }

        public static java.lang.String[] getCurves(CurveURI[] p1)
        {
            return default(java.lang.String[]);
        }

        /// <summary>
        /// Both flag methods return true for any instance, so a branch on isOndateRelative always
        /// takes the relative path.
        /// </summary>
        public bool isOndateRelative()
        {
            return true;
        }

        public bool isOndate()
        {
            return true;
        }
    }
}

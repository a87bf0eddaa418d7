/*
 * Curve extends CurveInfo with identities, tenors, curve dates and events, and adds lookups by
 * name, date and string. No member keeps state: every constructor, copy method and setter has an
 * empty body, and compare returns 1. Array getters and the array-searching lookups return null.
 * The collection getters and property lookups return the default of their type. So after setTenors
 * or setCurveDates, getTenors, getCurveDates, getCurveTenor and getCurveDate still give null.
 */
using System;

namespace com.obteto.gdm.model
{
    /// <summary>
    /// Extends CurveInfo and is marked java.io.Serializable. It declares no fields of its own, so
    /// all instance data lives in CurveInfo.
    /// </summary>
    public class Curve : CurveInfo, java.io.Serializable
    {
        public Curve(CurveInfo p1)
        {
        }

        public Curve(Curve p1)
        {
        }

        /// <summary>
        /// Ignores all ten arguments. Since no base constructor is named, CurveInfo's parameterless
        /// constructor runs, so the result is the same as from Curve().
        /// </summary>
        public Curve(int p1, java.lang.String p2, int p3, java.lang.String p4, java.lang.String p5, java.lang.String p6, java.lang.String p7, java.lang.String p8, java.lang.String p9, java.lang.String p10)
        {
        }

        public Curve()
        {
        }

        /// <summary>
        /// Returns 1 for any two dates, including equal dates or two nulls, so swapping the
        /// arguments does not change the result.
        /// </summary>
        public static int compare(java.util.Date p1, java.util.Date p2)
        {
            return 1;
        }

        /// <summary>
        /// Leaves this object unchanged whatever the source. copyInfo and initializeIDsToZero are
        /// also empty.
        /// </summary>
        public void copy(Curve p1)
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

        public Tenor[] getTenors()
        {
            return default(Tenor[]);
        }

        public void setTenors(Tenor[] p1)
        {
        }

        /// <summary>
        /// Both overloads that take a CurveDate array return null without searching it, whether the
        /// array is null, empty or filled.
        /// </summary>
        public CurveDate getCurveDate(CurveDate[] p1, java.util.Date p2)
        {
            return default(CurveDate);
        }

        public CurveDate getCurveDate(java.util.Date p1)
        {
            return default(CurveDate);
        }

        public CurveDate getCurveDate(CurveDate[] p1, java.lang.String p2)
        {
            return default(CurveDate);
        }

        public CurveDate getCurveDate(java.lang.String p1)
        {
            return default(CurveDate);
        }

        public com.obteto.@event.Event[] getEvents()
        {
            return default(com.obteto.@event.Event[]);
        }

        public void setEvents(com.obteto.@event.Event[] p1)
        {
        }

        /// <summary>
        /// Static. Returns null for any array and name, so callers must handle a null curve.
        /// </summary>
        public static Curve getCurveByName(Curve[] p1, java.lang.String p2)
        {
            return default(Curve);
        }

        public Tenor getCurveTenor(java.lang.String p1)
        {
            return default(Tenor);
        }

        public java.util.Collection curveDates()
        {
            return default(java.util.Collection);
        }

        public void copyInfo(CurveInfo p1)
        {
        }

        /// <summary>
        /// Returns a null array even after setCurveDates. Iterating it without a null check throws
        /// NullReferenceException.
        /// </summary>
        public CurveDate[] getCurveDates()
        {
            return default(CurveDate[]);
        }

        public void setCurveDates(CurveDate[] p1)
        {
        }

        /// <summary>
        /// Both overloads return the default PropertyItem value without reading the name.
        /// </summary>
        public com.obteto.types.type.PropertyItem getCurvePropertyByName(java.lang.String p1)
        {
            return default(com.obteto.types.type.PropertyItem);
        }

        public com.obteto.types.type.PropertyItem getCurvePropertyByName(com.obteto.types.type.PropertyItem[] p1, java.lang.String p2)
        {
            return default(com.obteto.types.type.PropertyItem);
        }
    }
}

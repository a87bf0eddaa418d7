/*
 * A serializable time range with a start and an end, as Joda DateTime and as java.util.Date.
 * Nothing is stored. Every getter returns null, and each setter returns null.
 */
using com.obteto.util;
using System;

namespace com.obteto.util
{
    public class Period : java.io.Serializable
    {
        public Period()
        {}
        public java.lang.String toString()
        {
            return null;
        }
        public org.joda.time.DateTime getEnd()
        {
            return null;
        }
        /// <summary>
        /// The end is discarded and null is returned instead of this Period.
        /// </summary>
        public Period setEnd(org.joda.time.DateTime end)
        {
            return null;
        }
        public Period setStart(org.joda.time.DateTime start)
        {
            return null;
        }
        public org.joda.time.DateTime getStart()
        {
            return null;
        }
        /// <summary>
        /// Returns null rather than a Date converted from the end, and getStartDate does the same
        /// for the start.
        /// </summary>
        public java.util.Date getEndDate()
        {
            return null;
        }
        public java.util.Date getStartDate()
        {
            return null;
        }
    }
}

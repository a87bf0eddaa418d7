/*
 * Carries search filters for events, such as message, type, time window, modified range, origin,
 * reference, user, custom property criteria, an expression and sort columns. None of them is kept:
 * setters discard their argument, reference getters return null, int getters return 1 and
 * getCustom returns true. A criteria object therefore reads the same however it was filled in.
 */
using System;
using java.util;
using com.obteto.types.type;
using com.obteto.gdm;
namespace com.obteto.@event
{
    public class EventSearchCriteria : java.io.Serializable
    {
        public EventSearchCriteria()
        {
        }
        /// <summary>
        /// Returns null. Being a separate method from ToString, it is not what string formatting or
        /// concatenation calls.
        /// </summary>
        public java.lang.String toString()
        {
            return null;
        }
        public java.lang.String getMessage()
        {
            return null;
        }
        public java.lang.String getTypeCode()
        {
            return null;
        }
        public java.util.Date getStartTime()
        {
            return null;
        }
        public void setStartTime(java.util.Date p1)
        {
        }
        public java.util.Date getEndTime()
        {
            return null;
        }
        public void setEndTime(java.util.Date p1)
        {
        }
        public void setMessage(java.lang.String p1)
        {
        }
        public int getTypeId()
        {
            return 1;
        }
        public void setTypeId(int p1)
        {
        }
        /// <summary>
        /// True for every object, even though getCustomCriteria returns null; both hold regardless
        /// of the setters.
        /// </summary>
        public bool getCustom()
        {
            return Convert.ToBoolean(1);
        }
        public void setCustom( bool p1)
        {
        }
        public PropertyItem[] getCustomCriteria()
        {
            return null;
        }
        public void setCustomCriteria( PropertyItem[] p1)
        {
        }
        public java.lang.String getExpression()
        {
            return null;
        }
        public void setExpression( java.lang.String p1)
        {
        }
        public SortColumn[] getSortOrder()
        {
            return null;
        }
        public void setSortOrder( SortColumn[] p1)
        {
        }
        public void setModifiedRange( java.lang.String p1)
        {
        }
        public void setModifiedFrom( java.util.Date p1)
        {
        }
        public void setModifiedTo( java.util.Date p1)
        {
        }
        /// <summary>
        /// getOriginId and getReferenceId both return 1, whatever was passed to setOriginId or
        /// setReferenceId.
        /// </summary>
        public int getOriginId()
        {
            return 1;
        }
        public int getReferenceId()
        {
            return 1;
        }
        /// <summary>
        /// Returns null; the in-range filter here is a string, unlike the Date that Event.inRange
        /// takes.
        /// </summary>
        public java.lang.String getInRange()
        {
            return null;
        }
        public java.lang.String getUser()
        {
            return null;
        }
        public java.lang.String getModifiedRange()
        {
            return null;
        }
        public java.util.Date getModifiedFrom()
        {
            return null;
        }
        public java.util.Date getModifiedTo()
        {
            return null;
        }
        public void setTypeCode( java.lang.String p1)
        {
        }
        public void setUser( java.lang.String p1)
        {
        }
        public void setOriginId( int p1)
        {
        }
        public void setReferenceId( int p1)
        {
        }
        public void setInRange( java.lang.String p1)
        {
        }

    }
}

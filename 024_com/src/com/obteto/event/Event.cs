/*
 * Models an event with ids, message, URI, user, times, status, properties and identities, exposed
 * as getter and setter pairs, but the object keeps none of them. Each setter discards its value,
 * reference getters return null and the int getters return 1, so setId(5) followed by getId()
 * still yields 1. The copy, collection and static lookup methods all return null whatever they are
 * given.
 */
using System;

namespace com.obteto.@event
{
    public class Event : java.io.Serializable
    {
        public Event(Event p1)
        {
        }
        public Event()
        {
        }
        public com.obteto.types.type.PropertyItem[] getProperties()
        {
            return null;
        }
        public void setProperties(com.obteto.types.type.PropertyItem[] p1)
        {
        }
        public java.lang.String getMessage()
        {
            return null;
        }
        public int getId()
        {
            return 1;
        }
        /// <summary>
        /// Returns null whatever event is passed; no fields are copied into or out of this
        /// instance.
        /// </summary>
        public Event copy(Event p1)
        {
            return null;
        }
        public java.util.Collection properties()
        {
            return null;
        }
        /// <summary>
        /// True for any date, null included, since no start or end time is held to compare against.
        /// </summary>
        public bool inRange(java.util.Date p1)
        {
            return Convert.ToBoolean(1);
        }
        public void setId(int p1)
        {
        }
        public java.lang.String getUri()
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
        /// <summary>
        /// Returns null for any array, including null or empty, instead of an array of the events'
        /// ids.
        /// </summary>
        public static java.lang.Integer[] getIds(Event[] p1)
        {
            return null;
        }
        /// <summary>
        /// Does nothing; getId and getRefId already read 1 and keep reading 1 after this call.
        /// </summary>
        public void initializeIDsToZero()
        {
        }
        public void setUri(java.lang.String p1)
        {
        }
        public java.lang.String getUser()
        {
            return null;
        }
        public java.util.Collection identities()
        {
            return null;
        }
        public com.obteto.types.identity.Identity[] getIdentities()
        {
            return null;
        }
        public void setIdentities(com.obteto.types.identity.Identity[] p1)
        {
        }
        public void setUser(java.lang.String p1)
        {
        }
        public java.util.Date getCreatedDate()
        {
            return null;
        }
        public void setCreatedDate(java.util.Date p1)
        {
        }
        public com.obteto.types.type.EventStatusType getStatusType()
        {
            return null;
        }
        public void setStatusType(com.obteto.types.type.EventStatusType p1)
        {
        }
        public int getRefId()
        {
            return 1;
        }
        public void setRefId(int p1)
        {
        }
        /// <summary>
        /// Returns null for any array and id, so a found event and a missing one look the same to
        /// the caller.
        /// </summary>
        public static Event getEventById(Event[] p1, int p2)
        {
            return null;
        }
        public java.lang.String getUriForNotificationAlert()
        {
            return null;
        }
    }
}

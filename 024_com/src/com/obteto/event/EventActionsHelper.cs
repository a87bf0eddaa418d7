/*
 * Search and group-update helpers that do no work: both searches return null, searchEventsCount
 * returns 1 for any criteria including null, createOrUpdateGroupEvents stores nothing, and
 * checkEventExists returns null.
 */
using System;

namespace com.obteto.@event
{
    public class EventActionsHelper
    {
        public EventActionsHelper()
        {
        }
        public Event[] searchEventsForQuery(java.lang.String p1, int p2, int p3)
        {
            return null;
        }
        public int searchEventsCount(EventSearchCriteria p1)
        {
            return 1;
        }
        public java.lang.String[] searchEventUris(EventSearchCriteria p1, int p2, int p3)
        {
            return null;
        }
        public void createOrUpdateGroupEvents(int p1, Event[] p2)
        {
        }
        public Event[] checkEventExists(java.lang.String p1, Event[] p2)
        {
            return null;
        }
    }
}

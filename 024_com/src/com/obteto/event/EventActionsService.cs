/*
 * Implements EventActions with no backing store. Every get, update and search returns null, so
 * updateEvent and updateEvents hand back neither the given events nor saved copies. Both delete
 * methods return without removing anything, and the int arguments are not read.
 */
namespace com.obteto.@event
{
    public class EventActionsService : EventActions
    {
        public EventActionsService()
        {
        }
        public Event[] getEvents(int p1, int p2)
        {
            return null;
        }
        public Event[] updateEvents(int p1, Event[] p2, int p3)
        {
            return null;
        }
        public Event updateEvent(int p1, Event p2, int p3)
        {
            return null;
        }
        public Event[] searchEvents(EventSearchCriteria p1, int p2, int p3)
        {
            return null;
        }
        public void deleteEvents(java.lang.Integer[] p1, int p2)
        {
        }
        public void deleteEvent(int p1, int p2)
        {
        }
        public Event[] getEventsForRefIds(java.lang.Integer[] p1, int p2)
        {
            return null;
        }

    }
}

/*
 * An Event subtype; its copy constructor takes nothing from the given event, and both static clone
 * forms return null for any input.
 */
namespace com.obteto.@event
{
    public class GroupEvent:Event
    {
        public GroupEvent()
        {
        }
        public GroupEvent(Event p1)
        {
        }
        public static GroupEvent clone(Event p1)
        {
            return null;
        }
        public static GroupEvent[] clone(Event[] p1)
        {
            return null;
        }
    }
}

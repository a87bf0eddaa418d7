/*
 * An Event subtype whose copy constructor reads nothing from its argument, and whose static clone
 * overloads each return null.
 */
namespace com.obteto.@event
{
    public class ProfileEvent : Event
    {
        public ProfileEvent()
        {
        }
        public ProfileEvent(Event p1)
        {
        }
        public static ProfileEvent clone(Event p1)
        {
            return null;
        }
        public static ProfileEvent[] clone(Event[] p1)
        {
            return null;
        }
    }
}

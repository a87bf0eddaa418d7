/*
 * An Event subtype; its constructors keep nothing from a given event, and clone returns null for
 * one event or an array of them.
 */
namespace com.obteto.@event
{
    public class VersionEvent : Event
    {
        public VersionEvent()
        {
        }
        public VersionEvent(Event p1)
        {
        }
        public static VersionEvent clone(Event p1)
        {
            return null;
        }
        public static VersionEvent[] clone(Event[] p1)
        {
            return null;
        }
    }
}

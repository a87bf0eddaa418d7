/*
 * An Event subtype whose constructors keep nothing from a given event; clone returns null for a
 * single event and for an array.
 */
namespace com.obteto.@event
{
    public class ModelEvent : Event
    {
        public ModelEvent()
        {
        }
        public ModelEvent(Event p1)
        {
        }
        public static ModelEvent clone(Event p1)
        {
            return null;
        }
        public static ModelEvent[] clone(Event[] p1)
        {
            return null;
        }
    }
}

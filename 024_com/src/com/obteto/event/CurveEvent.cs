/*
 * An Event subtype whose constructors keep nothing from a given event, and whose two clone
 * overloads return null.
 */
namespace com.obteto.@event
{
    public class CurveEvent : Event
    {
        public CurveEvent()
        {
        }
        public CurveEvent(Event p1)
        {
        }
        public static CurveEvent clone(Event p1)
        {
            return null;
        }
        public static CurveEvent[] clone(Event[] p1)
        {
            return null;
        }
    }
}

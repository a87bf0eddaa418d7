/*
 * An Event subtype; the constructor taking an event copies nothing, and both static clone
 * overloads return null whatever they receive.
 */
namespace com.obteto.@event
{
    public class MatrixEvent : Event
    {
        public MatrixEvent()
        {
        }
        public MatrixEvent(Event p1)
        {
        }
        public static MatrixEvent clone(Event p1)
        {
            return null;
        }
        public static MatrixEvent[] clone(Event[] p1)
        {
            return null;
        }
    }
}

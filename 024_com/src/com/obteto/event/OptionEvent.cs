/*
 * An Event subtype; the constructor that takes an event ignores it, and both clone forms return
 * null whatever is passed.
 */
namespace com.obteto.@event
{
    public class OptionEvent : Event
    {
        public OptionEvent()
        {
        }
        public OptionEvent(Event p1)
        {
        }
        public static OptionEvent clone(Event p1)
        {
            return null;
        }
        public static OptionEvent[] clone(Event[] p1)
        {
            return null;
        }
    }
}

/*
 * Abstract listener wrapper whose getListener returns null, not the listener given to the
 * constructor.
 */
using java.lang;

namespace java.util
{
	public abstract class EventListenerProxy : EventListener
	{
		public EventListenerProxy(EventListener p1)
		{
		}

		public EventListener getListener()
		{
			return null;
		}
	}
}

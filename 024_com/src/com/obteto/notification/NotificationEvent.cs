/*
 * A serializable event type built on NotificationEventInfo, adding a ten-argument constructor and
 * static helpers over event arrays. Both constructors ignore their arguments.
 */
using System;
using System.Collections;
namespace com.obteto.notification
{
	[Serializable]
	public class NotificationEvent : NotificationEventInfo
	{

		public NotificationEvent() : base()
		{
		}
		public NotificationEvent(int id, string uri, string name, string action, string entity, bool isSystem, int iconId, int lifespan, int archivePolicy, bool isPersisted) : base()
		{
		}

		/// <summary>
		/// Returns null instead of the receiver or a new event.
		/// </summary>
		public virtual NotificationEvent copy(NotificationEvent original)
		{
			return null;
		}
		public static string[] toURIs(NotificationEvent[] nEvents)
		{
			return null;
		}
		public static NotificationEvent getEventById(NotificationEvent[] nEvents, int eventId)
		{
			return null;
		}
		/// <summary>
		/// Returns null for any pair of arrays rather than an empty collection, so code that
		/// iterates the result needs a null check.
		/// </summary>
		public static ICollection getDeletedEvents(NotificationEvent[] originalEvents, NotificationEvent[] updatedEvents)
		{
			return null;
		}
	}
}

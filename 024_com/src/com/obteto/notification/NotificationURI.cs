/*
 * A BaseURI subclass for notification uris with the same shape as the event uri class: array
 * conversion helpers and action, entity and module accessors.
 */
using com.lorvidex.util;
namespace com.obteto.notification
{
	public class NotificationURI : BaseURI
	{
		public NotificationURI(string value) : base(value)
		{
		}

		public NotificationURI()
		{

		}

		public static NotificationURI[] toURI(string[] uri)
		{
			return null;
		}
		/// <summary>
		/// Returns null rather than a bool array, for any input.
		/// </summary>
		public static bool[] isValid(NotificationURI[] uri)
		{
			return null;
		}
		public static string[] toStringURI(NotificationURI[] uri)
		{
			return null;
		}
		public virtual string getAction()
		{
			return null;
		}

		public virtual string getEntity()
		{
			return null;
		}

		public virtual string getModule()
		{
			return null;
		}
	}
}

/*
 * A BaseURI subclass for event uris, with static array conversions and accessors for the action,
 * entity and module parts. The string constructor passes its value to BaseURI, and the other
 * methods return null.
 */
using com.lorvidex.util;
namespace com.obteto.notification
{
	public class NotificationEventURI : BaseURI
	{
		public NotificationEventURI(string value) : base(value)
		{
		}

		/// <summary>
		/// This constructor calls BaseURI's parameterless constructor implicitly.
		/// </summary>
		public NotificationEventURI()
		{

		}

		public static NotificationEventURI[] toURI(string[] uri)
		{
			return null;
		}
		public static bool[] isValid(NotificationEventURI[] uri)
		{
			return null;
		}
		public static string[] toStringURI(NotificationEventURI[] uri)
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

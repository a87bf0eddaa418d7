using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A notification event defines an activity that could occur in the system that can be monitored. For example, if a new
	///  policy is created for an event type, the activity will be logged and notified to any user with access based on the policy's URI.
	/// 
	///  The event name defines the action of the event. For example, to track account updates, the event name might be Account Update.
	///  The type of entity here is an account.
	/// 
	///  The module name defines the name of the actual module. This could be CRM, Catalog, or any other module, either system or custom.
	/// 
	///  System events are those delivered and built into the product. Through , Custom events are new events that are created and are also monitored by the system.
	/// 
	///  This data is created and maintained in the client application via the details view of the notification events and policy.
	/// </summary>
	[Guid("E83AE350-D4E4-4B8F-B506-8FC30096F6A7")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationEvent
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationEvent Clone();

		void CopyFrom(NotificationEvent @event);

		void CopyTo(NotificationEvent @event);

		/// <summary>
		/// Id and Uri are both settable, so a caller can identify an event either way.
		/// </summary>
		int Id { get; set; }

		string Name { get; set; }

		string Module { get; set; }

		string Entity { get; set; }

		string Action { get; set; }

		bool IsPersisted { get; set; }

		bool IsSystem { get; set; }

		int IconId { get; set; }

		/// <summary>
		/// Lifespan and ArchivePolicy are plain integers whose units are not fixed by this
		/// interface.
		/// </summary>
		int Lifespan { get; set; }

		int ArchivePolicy { get; set; }

		/// <summary>
		/// Permission is read-only here, while Policy and PolicyGroup expose it as settable; it can
		/// only be tested through HasPermission.
		/// </summary>
		Permission Permission { get; }

		string PermissionText { get; }

		string Uri { get; set; }

		object Tag { get; set; }

		bool HasPermission(Permission permission);
	}
}

using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A notification policy associates notification users with a notification event with one of the following permissions:
	///  Owner,
	///  Read,
	///  Write,
	///  Modify, and None. 'None' deletes the notification policy.
	/// 
	///  This association indicates which users are specifically interested in the type of event and want to receive notification. The URI represents
	///  the entity for this policy.
	/// 
	///  This data is created and maintained in the client application via the details view of the notification events and definitions.
	/// </summary>
	[Guid("1F5AA568-BF22-4A10-97BC-F776C046D1CA")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationPolicy
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		/// <summary>
		/// Clone returns a new object, while CopyFrom and CopyTo write into an existing instance
		/// the caller supplies.
		/// </summary>
		NotificationPolicy Clone();

		void CopyFrom(NotificationPolicy policy);

		void CopyTo(NotificationPolicy policy);

		int Id { get; set; }

		/// <summary>
		/// The Uri is the key that ties this policy to its entity; two policies with the same Uri
		/// refer to the same entity.
		/// </summary>
		string Uri { get; set; }

		object Tag { get; set; }

		// System.Object
		string ToString();
	}
}

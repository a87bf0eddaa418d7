using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  The users that are associated with a policy. The user can be a Notification user or a notification group.
	/// </summary>
	[Guid("9651ED4F-4D18-4ECE-831C-651AD3985D5B")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationUser
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationUser Clone();

		void CopyFrom(NotificationUser user);

		void CopyTo(NotificationUser user);

		int Id { get; set; }

		/// <summary>
		/// UserId refers to the user or group, while Id identifies this association entry.
		/// </summary>
		int UserId { get; set; }

		/// <summary>
		/// TypeId and Type both describe whether this entry is a user or a group, one as a raw id
		/// and one as an enum.
		/// </summary>
		int TypeId { get; set; }

		NotificationUserType Type { get; set; }

		object Tag { get; set; }
	}
}

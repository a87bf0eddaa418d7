using System;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{		
	/// <summary>
	///  A notification email digest is a setting at user level. It is how the user wants the server to process their notifications.
	/// 
	///  The notification processor runs daily to create and send all notification emails. This is a scheduled task under the Global folder.
	/// 
	///  The properties for the user determine what time the user wants their email each day. If the user also selects the Hourly option,
	///  the client applications call the server after the user-defined frequency has elapsed, such as 60 minutes. The server session then
	///  accumulates all the active alerts and sends the email immediately.
	/// 
	///  The user can only have one notification email digest.
	/// 
	///  This data is created and maintained in the client application via the details view of the user object.
	/// </summary>
	[Guid("C8A27F45-8D43-4F18-A7C1-22105181F451")]
	[CLSCompliant(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public interface _NotificationDigest
	{
		string ToXml();

		void FromXml(string xml);

		string ToJson();

		void FromJson(string json);

		NotificationDigest Clone();

		void CopyFrom(NotificationDigest digest);

		void CopyTo(NotificationDigest digest);

		int Id { get; set; }

		int UserId { get; set; }

		/// <summary>
		/// DailyTime is an integer, so the encoding of the time of day is set by the
		/// implementation, not by this interface.
		/// </summary>
		int DailyTime { get; set; }

		string DailySubject { get; set; }

		bool IsDailyEnabled { get; set; }

		string HourlySubject { get; set; }

		bool IsHourlyEnabled { get; set; }

		/// <summary>
		/// MaxEmailsDaily and EmailsCount are separate settable values; nothing here ties one to
		/// the other.
		/// </summary>
		int MaxEmailsDaily { get; set; }

		int EmailsCount { get; set; }

		int TemplateId { get; set; }

		object Tag { get; set; }

		/// <summary>
		/// Reset is separate from CopyFrom, so clearing a digest and copying one into it are
		/// distinct operations.
		/// </summary>
		void Reset();
	}
}

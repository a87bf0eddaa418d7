using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Vba
{
	/// <summary>
	///  VbaMailMessage interface definition.
	/// </summary>
	[Guid("4CACF39A-8E69-4907-95DA-CB990638BA45")]
	[CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
	public interface _VbaMailMessage
	{
		/// <summary>
		///  Gets or sets the server (IP or DNS).
		/// </summary>
		string Server { get; set; }

		/// <summary>
		///  Gets or sets the username.
		/// </summary>
		string Username { get; set; }

		/// <summary>
		///  Gets or sets the user password.
		/// </summary>
		string Password { get; set; }

		/// <summary>
		///  Gets or sets the connection port.
		/// </summary>
		int Port { get; set; }

		/// <summary>
		///  Gets or sets the time out.
		/// </summary>
		int Timeout { get; set; }

		/// <summary>
		///  Gets or sets whether the connection is using SSL or not.
		/// </summary>
		bool SslEnabled { get; set; }

		/// <summary>
		///  Gets or sets the sender.
		/// </summary>
		string Sender { get; set; }

		/// <summary>
		///  Gets or sets the e-mail from address.
		/// </summary>
		string From { get; set; }

		/// <summary>
		///  Gets or sets the e-mail recipients.
		/// </summary>
		string To { get; set; }
		
		/// <summary>
		///  Gets or sets the e-mail recipients copy.
		/// </summary>
		string CC { get; set; }

		/// <summary>
		///  Gets or sets the Blind copy.
		/// </summary>
		string Bcc { get; set; }

		/// <summary>
		///  Gets or sets the e-mail reply to.
		/// </summary>
		string ReplyTo { get; set; }

		/// <summary>
		///  Gets or sets the e-mail priority.
		/// </summary>
		VbaMailPriority Priority { get; set; }

		/// <summary>
		///  Gets or sets the e-mail delivery options.
		/// </summary>
		VbaDeliveryNotificationOptions DeliveryNotificationOptions { get; set; }

		/// <summary>
		///  Gets or sets the e-mail subject.
		/// </summary>
		string Subject { get; set; }

		/// <summary>
		///  Gets or sets whether the e-mail body is in HTML or not.
		/// </summary>
		bool IsBodyHtml { get; set; }

		/// <summary>
		///  Gets or sets the message body.
		/// </summary>
		string Body { get; set; }

		/// <summary>
		///  Gets whether the mail message has thrown an exception or not.
		/// </summary>
		bool HasException { get; }

		/// <summary>
		///  Gets the last exception event.
		/// </summary>
		ExceptionEventArgs Exception { get; }

		/// <summary>
		///  Sets server (IP/Host name), account settings.
		/// </summary>
		void SetServer(object uri);

		/// <summary>
		///  Clears the message (Except server and account information).
		/// </summary>
        void Clear();

		/// <summary>
		///  Send the current mail message.
		/// </summary>
		/// <param name="async">if set to <c>true</c> [asynchronous].</param>
		bool Send(bool async = false);

		/// <summary>
		///  Add file name attachment.
		/// </summary>
		/// <param name="content">File name or content.</param>
		bool AddAttachment(string name, string content);

		/// <summary>
		///  Removes an attachment.
		/// </summary>
		/// <param name="name">File name.</param>
		bool RemoveAttachment(string name);

		/// <summary>
		/// Clears the attachments.
		/// </summary>
		void ClearAttachments();

		/// <summary>
		///  Clears the exception.
		/// </summary>
		void ClearException();
	}
}

using System;
using System.Net;
using System.Net.Mail;
using System.Runtime.InteropServices;
using ObteTo.Gdm.API;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using S = ObteTo.Gdm.Core.Strings;

namespace ObteTo.Gdm.Vba
{
    /// <summary>
    /// Provides CDO and mail messaging support for VBA.
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_VbaMailMessage))]
    [Guid("DFF61C14-2A31-44CD-88C2-5D5B7F44CA59")]
    public class VbaMailMessage : _VbaMailMessage
    {
        #region Fields
        /// <summary>
        /// Holds only the SMTP connection settings. Clear resets the message but keeps this URI.
        /// </summary>
        private ServerUri _Uri = new ServerUri();
        private MailMessage _MailMsg;
        private Exception _Exception;
        #endregion

        #region Properties
        /// <summary>
        /// Gets or sets the server name.
        /// </summary>
        public string Server
        {
            get => _Uri.Server;
            set => _Uri.Server = value;
        }

        /// <summary>
        /// Gets or sets the user name for smtp authentication.
        /// The default value is the current user name.
        /// </summary>
        public string Username
        {
            get => _Uri.Username;
            set => _Uri.Username = value;
        }

        /// <summary>
        /// Gets or sets the password for smtp authentication.
        /// The default value is the current password.
        /// </summary>
        public string Password
        {
            get => _Uri.Password;
            set => _Uri.Password = value;
        }

        /// <summary>
        /// Gets or sets the Smtp server port.
        /// </summary>
        public int Port
        {
            get => _Uri.Port;
            set => _Uri.Port = value;
        }

        /// <summary>
        /// Gets or sets a time-out value in milliseconds.
        /// </summary>
        public int Timeout
        {
            get => _Uri.Timeout;
            set => _Uri.Timeout = value;
        }

        /// <summary>
        /// Gets or sets whether SSL should be used or not.
        /// </summary>
        public bool SslEnabled
        {
            get => _Uri.SslEnabled;
            set => _Uri.SslEnabled = value;
        }

        /// <summary>
        /// Assigns a server Uri object to the client.
        /// </summary>
        /// <param name="uri"></param>
        public void SetServer(object uri)
        {
            if (uri == null) return;
            if (uri is ServerUri)
            {
                _Uri = (uri as ServerUri).Clone();
                return;
            }

            // A string is parsed as a URI. If its first fragment has no colon, the port is forced
            // to 25, the SMTP default, overriding whatever the parse produced.
            _Uri = new ServerUri(Convert.ToString(uri));

            // Did URI provide a port overriding default value?
            if (!S.Trim(ServerUri.GetFragment(Convert.ToString(uri), 0)).Contains(":"))
            {
                // Set default port
                _Uri.Port = 25;
            }
        }

        /// <summary>
        /// Sender address of mail message.
        /// </summary>
        public string Sender
        {
            get => _MailMsg.Sender?.Address;
            // Null or empty clears the sender. Any other value must be a valid address, or
            // MailAddress throws out of the setter.
            set => _MailMsg.Sender = !string.IsNullOrEmpty(value) ? new MailAddress(value) : null;
        }

        /// <summary>
        /// From address of mail message.
        /// </summary>
        public string From
        {
            get => _MailMsg.From?.Address;
            set => _MailMsg.From = !string.IsNullOrEmpty(value) ? new MailAddress(value) : null;
        }

        /// <summary>
        /// To address of mail message.
        /// </summary>
        public string To
        {
            // Reading returns the addresses joined by the collection's ToString.
            get => _MailMsg.To.ToString();
            set
            {
                // The list is cleared before Add. If Add rejects the value (null, empty or
                // malformed), the list stays empty and the exception propagates to the caller. A
                // comma-separated string adds several recipients.
                _MailMsg.To.Clear();
                _MailMsg.To.Add(value);
            }
        }

        /// <summary>
        /// CC address of mail message.
        /// </summary>
        public string CC
        {
            get => _MailMsg.CC.ToString();
            set
            {
                // Same clear-then-add rule as To: a rejected value leaves CC empty.
                _MailMsg.CC.Clear();
                _MailMsg.CC.Add(value);
            }
        }

        /// <summary>
        /// Bcc address of mail message.
        /// </summary>
        public string Bcc
        {
            get => _MailMsg.Bcc.ToString();
            set
            {
                // Same clear-then-add rule as To: a rejected value leaves Bcc empty.
                _MailMsg.Bcc.Clear();
                _MailMsg.Bcc.Add(value);
            }
        }

        /// <summary>
        /// ReplyTo addresses of mail message.
        /// </summary>
        public string ReplyTo
        {
            get => _MailMsg.ReplyToList.ToString();
            set
            {
                // Same clear-then-add rule as To: a rejected value leaves ReplyTo empty.
                _MailMsg.ReplyToList.Clear();
                _MailMsg.ReplyToList.Add(value);
            }
        }

        /// <summary>
        /// Gets/sets the message Priority of Email message.
        /// </summary>
        public VbaMailPriority Priority
        {
            get => (VbaMailPriority)(int)_MailMsg.Priority;
            // Cast by number to MailPriority, so VbaMailPriority must keep the same numeric
            // values.
            set => _MailMsg.Priority = (MailPriority)(int)value;
        }

        /// <summary>
        /// Gets/Sets the delivery notification options for delivery of the email message.
        /// </summary>
        public VbaDeliveryNotificationOptions DeliveryNotificationOptions
        {
            get => (VbaDeliveryNotificationOptions)(int)_MailMsg.DeliveryNotificationOptions;
            // Cast by number to the flags enum, so combined Vba flags map bit for bit.
            set => _MailMsg.DeliveryNotificationOptions = (DeliveryNotificationOptions)(int)value;
        }

        /// <summary>
        /// Gets/sets subject of mail message.
        /// </summary>
        public string Subject
        {
            get => _MailMsg.Subject;
            set => _MailMsg.Subject = value;
        }

        /// <summary>
        /// Gets/sets whether this mail is a html message or not.
        /// </summary>
        public bool IsBodyHtml
        {
            get => _MailMsg.IsBodyHtml;
            set => _MailMsg.IsBodyHtml = value;
        }

        /// <summary>
        /// Gets/sets the content of the email body.
        /// </summary>
        public string Body
        {
            get => _MailMsg.Body;
            set => _MailMsg.Body = value;
        }
        #endregion

        #region Constructor
        public VbaMailMessage()
        {
            // A message object exists from construction on, so the address and body properties
            // never hit a null message.
            _MailMsg = new MailMessage();

            Port = 25;
        }
        #endregion

        #region Methods

        /// <summary>
        /// Clears current mail message.
        /// </summary>
        public void Clear()
        {
            // A fresh message replaces all addresses, body and attachments. Server settings stay.
            _MailMsg = new MailMessage();
            ClearException();
        }

        /// <summary>
        /// Sends the mail message.
        /// </summary>
        public bool Send(bool async = false)
        {
            ClearException();
            try
            {
                // Initialize, set server, port, ssl and network credentials to be used
                // when sending!
                SmtpClient _Smtpc = new SmtpClient(_Uri.Server)
                {
                    Port = _Uri.Port,
                    EnableSsl = _Uri.SslEnabled,
                    Credentials =
                        (_Uri.IsUserSet)
                            ? new NetworkCredential(_Uri.Username, _Uri.Password)
                            : CredentialCache.DefaultNetworkCredentials
                };
                // Send synchronous or asynchronously
                if (async)
                {
                    // The handler runs after Send has already returned, possibly on another
                    // thread. A failure then appears only later through HasException.
                    _Smtpc.SendCompleted += (sender, e) =>
                    {
                        if (e.Error != null) _Exception = e.Error;
                    };
                    _Smtpc.SendAsync(_MailMsg, null);
                }
                else
                {
                    _Smtpc.Send(_MailMsg);
                }

                // In async mode, true means the send was queued, not that it was delivered.
                return true;
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        /// <summary>
        /// Adds an attachment (Content is treated as UTF8).
        /// </summary>
        /// <param name="name">A string containing the name of the attachment including its file extension..</param> 
        /// <param name="content">A string containing the actual attached content.</param>
        /// <returns>A boolean value equal to True if attachment was added.</returns>
        public bool AddAttachment(string name, string content)
        {
            ClearException();
            try
            {
                // Add string content (UTF8!)
                _MailMsg.Attachments.Add(Attachment.CreateAttachmentFromString(content, name));
                return true;
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        /// <summary>
        /// Removes an added attachment.
        /// </summary>
        /// <param name="name">A string containing the name of the attachment to remove.</param>
        /// <returns>A boolean value equal to True if attachment was removed.</returns>
        public bool RemoveAttachment(string name)
        {
            ClearException();
            try
            {
                var _Idx = 0;
                var _S = -1;

                // The comparison ignores case, and only the first matching attachment is removed.
                // Duplicates need repeated calls.
                for (; _Idx < _MailMsg.Attachments.Count; _Idx++)
                {
                    if (
                        string.Compare(_MailMsg.Attachments[_Idx].Name, name, StringComparison.OrdinalIgnoreCase) ==
                        0)
                    {
                        _S = _Idx;
                        break;
                    }
                }

                // No match returns false without setting an exception.
                if (_S > -1)
                {
                    _MailMsg.Attachments.RemoveAt(_S);
                    return true;
                }
            }
            catch (Exception ex)
            {
                _Exception = ex;
            }

            return false;
        }

        /// <summary>
        /// Clears all attachments.
        /// </summary>
        public void ClearAttachments()
        {
            // Unlike Clear, this leaves the stored exception as it is.
            _MailMsg.Attachments.Clear();
        }
        
        /// <summary>
        /// Clears any exception that might have occurred.
        /// </summary>
        public void ClearException()
        {
            _Exception = null;
        }

        /// <summary>
        /// Returns true if an exception is occurred.
        /// </summary>
        public bool HasException
        {
            get { return (_Exception != null); }
        }

        /// <summary>
        /// Gets the last error that was occurred during processing.
        /// </summary>
        public ExceptionEventArgs Exception
        {
            get { return (_Exception != null) ? new ExceptionEventArgs(_Exception) : null; }
        }
        #endregion
    }
}

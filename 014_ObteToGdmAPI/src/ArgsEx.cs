/*
 * Defines event-argument classes for connection and notification events, all hidden from COM.
 * ConnectionEventArgs fixes the server address and a testing flag at construction, and adds
 * writable Update and UpdateUri values that can still be set afterwards. NotificationEventArgs is
 * itself a ReadOnlyNotification, so one instance can be wrapped as the single entry of a
 * MultipleNotificationsEventArgs batch.
 */
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using ObteTo.Gdm.Core;
namespace ObteTo.Gdm.API
{
	[ComVisible(false)]
	public class ConnectionEventArgs : CancelableEventArgs
	{
		private readonly ServerUri _ServerUri;

		private readonly bool _Testing;

		private ServerUri _UpdateUri;
		
		private bool _Update;

		/// <summary>
		/// Hidden from editor browsing but still public and writable. Unlike ServerUri and Testing,
		/// which only the constructors set, Update and UpdateUri can change after construction.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool Update
		{
			get
			{
				return _Update;
			}
			set
			{
				_Update = value;
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public ServerUri UpdateUri
		{
			get
			{
                return _UpdateUri;
			}
			set
			{
                _UpdateUri = value;
			}
		}

		public bool Testing
		{
			get
			{
				return _Testing;
			}
		}

		public ServerUri ServerUri
		{
			get
			{
				return this._ServerUri;
			}
		}

		/// <summary>
		/// Both single-argument constructors pass testing as false.
		/// </summary>
		public ConnectionEventArgs(string uri) : this(uri, false)
		{
		}

		public ConnectionEventArgs(string uri, bool testing)
		{
			this._ServerUri = new ServerUri(uri, true);
			_Testing = testing;
		}

		public ConnectionEventArgs(ServerUri uri) : this(uri, false)
		{
		}

		public ConnectionEventArgs(ServerUri uri, bool testing)
		{
			// A null uri throws here. IsReadOnly is set on the result of Clone(), not on the
			// argument itself.
			this._ServerUri = uri.Clone();
			this._ServerUri.IsReadOnly = true;
			_Testing = testing;
		}
	}

	[ComVisible(false)]
	public class MultipleNotificationsEventArgs : HandleableEventArgs
	{
		private readonly ReadOnlyNotifications _Notifications;

		private readonly bool _Consolidated;

		private bool _LogEvents;
		
		public bool LogEvents
		{
			get
			{
                return _LogEvents;
			}
			set
			{
                _LogEvents = value;
			}
		}

		public bool Consolidated
		{
			get
			{
				return _Consolidated;
			}
		}

		public ReadOnlyNotifications Notifications
		{
			get
			{
				return this._Notifications;
			}
		}

		public MultipleNotificationsEventArgs(ReadOnlyNotifications notifications) : this(notifications, false)
		{
		}

		/// <summary>
		/// This works because NotificationEventArgs derives from ReadOnlyNotification. The one
		/// notification becomes a one-element collection, and Consolidated is false.
		/// </summary>
		public MultipleNotificationsEventArgs(NotificationEventArgs e) : this(new ReadOnlyNotifications(new ReadOnlyNotification[] { e }), false)
		{
		}

		public MultipleNotificationsEventArgs(ReadOnlyNotifications notifications, bool consolidated)
		{
			this._Notifications = notifications;
			_Consolidated = consolidated;
		}
	}

	[ComVisible(false)]
	public class NotificationEventArgs : ReadOnlyNotification
	{
		private bool _LogEvent;
        private readonly bool _History;

        public bool History
        {
            get
            {
                return _History;
            }
        }

		public bool LogEvent
		{
			get
			{
                return _LogEvent;
			}
			set
			{
                _LogEvent = value;
			}
		}

		public NotificationEventArgs(ReadOnlyNotification notification) : this(notification, false)
		{
		}

		public NotificationEventArgs(Notification notification)
			: this(notification, false)
		{
		}

        /// <summary>
        /// History is fixed at construction and is false for the one-argument overloads. LogEvent
        /// stays settable.
        /// </summary>
        public NotificationEventArgs(ReadOnlyNotification notification, bool history)
            : base(notification)
        {
            this._History = history;
        }

        public NotificationEventArgs(Notification notification, bool history)
            : base(notification)
        {
            this._History = history;
        }
	}
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents the current dashboard options.
    /// </summary>
    [Serializable]
    [System.Runtime.InteropServices.ComVisible(false)]
    public class DashboardOptions 
    {
        /// <summary>
        /// Returns the default interval in seconds for the real-time values to refresh.
        /// </summary>
        public const int DEFAULT_REALTIME_INTERVAL = 5;
        /// <summary>
        /// Returns the default interval in seconds for the snapshot values to refresh.
        /// </summary>
        public const int DEFAULT_REFRESH_INTERVAL = 60;
        /// <summary>
        /// Returns the default interval (5 minutes) of discarding notifications.
        /// </summary>
        public const int DEFAULT_DISCARD_INTERVAL = 300;
        /// <summary>
        /// Returns the default interval (12 seconds) of loading history values.
        /// </summary>
        public const int DEFAULT_HISTORY_INTERVAL = 12;
        /// <summary>
        /// Returns the default page size (100 values) for History values.
        /// </summary>
        public const int DEFAULT_HISTORY_PAGESIZE = 100;
        /// <summary>
        /// Returns the default subscription interval (15 seconds).
        /// </summary>
        public const int DEFAULT_SUBSCRIPTION_INTERVAL = 15;
        /// <summary>
        /// Returnst the maximum number of retries supported.
        /// </summary>
        public const int MAX_RETRIES = 15;
        /// <summary>
        /// Discard notifications on remove flag.
        /// </summary>
        private const int DISCARD_NOTIFICATIONS_ONREMOVE = 0x0001;
        /// <summary>
        /// This bit is distinct from DISCARD_NOTIFICATIONS_ONREMOVE, so the two options can be set
        /// independently within Flags.
        /// </summary>
        private const int LOG_EVENTS = 0x0002;

        /// <summary>
        /// Gets or sets the subscription interval in seconds.
        /// </summary>
        /// <remarks>Sets the amount of time between subscription messages are sent to the server.</remarks>
        private int _SubscriptionInterval;
        /// <summary>
        /// Gets or sets the subscription interval in seconds.
        /// </summary>
        /// <remarks>Sets the amount of time between subscription messages are sent to the server.</remarks>
        public int SubscriptionInterval
        {
            get { return _SubscriptionInterval; }
            set { _SubscriptionInterval = value; }
        }

        /// <summary>
        /// Gets or sets the realtime interval in seconds.
        /// </summary>
        /// <remarks>Used to set the amount of time between successive transmissions of current realtime values to clients.</remarks>
        private int _RealTimeInterval;
        /// <summary>
        /// Gets or sets the realtime interval in seconds.
        /// </summary>
        /// <remarks>Used to set the amount of time between successive transmissions of current realtime values to clients.</remarks>
        public int RealTimeInterval
        {
            get { return _RealTimeInterval; }
            set { _RealTimeInterval = value; }
        }

        /// <summary>
        /// The refresh interval in seconds.
        /// </summary>
        private int _RefreshInterval;
        /// <summary>
        /// Gets or sets the notification refresh interval in seconds.
        /// </summary>
        /// <remarks>Used to set the amount of time between successive transmissions of notifications to clients.</remarks>
        public int RefreshInterval
        {
            get { return _RefreshInterval; }
            set { _RefreshInterval = value; }
        }

        /// <summary>
        /// The discard interval in seconds.
        /// </summary>
        private int _DiscardInterval;
        /// <summary>
        /// Gets or sets the notification discard interval in seconds.
        /// </summary>
        /// <remarks>Used to set the amount of time between successive discard operations of lost notifications from the notification cache.</remarks>
        public int DiscardInterval
        {
            get { return _DiscardInterval; }
            set { _DiscardInterval = value; }
        }

        /// <summary>
        /// The history interval in seconds.
        /// </summary>
        private int _HistoryInterval;
        /// <summary>
        /// Gets or sets the history interval in seconds.
        /// </summary>
        /// <remarks>
        /// Used to set the amount of time between successive loading operations from the server.</remarks>
        public int HistoryInterval
        {
            get { return _HistoryInterval; }
            set { _HistoryInterval = value; }
        }

        /// <summary>
        /// The history page size.
        /// </summary>
        private int _HistoryPageSize;
        /// <summary>
        /// Gets or sets the history page size.
        /// </summary>
        /// <remarks>Used to set the number of values to be loaded on each request.</remarks>
        public int HistoryPageSize
        {
            get { return _HistoryPageSize; }
            set { _HistoryPageSize = value; }
        }

        /// <summary>
        /// The user-defined flags.
        /// </summary>
        private int _Flags;
        /// <summary>
        /// Flags is the only serialized form of these options. The boolean views below are
        /// XmlIgnore, so the bits are not written twice.
        /// </summary>
        public int Flags
        {
            get { return _Flags; }
            set { _Flags = value; }
        }

        /// <summary>
        /// Gets or sets whether to discard the notifications when they are removed from the collection.
        /// </summary>
        [XmlIgnore]
        public bool DiscardNotificationsOnRemove
        {
            get { return _Flags.HasFlag(DISCARD_NOTIFICATIONS_ONREMOVE); }
            // Only this bit is set or cleared, and the other bits in _Flags are kept.
            set { _Flags = value ? _Flags | DISCARD_NOTIFICATIONS_ONREMOVE : _Flags & ~DISCARD_NOTIFICATIONS_ONREMOVE; }
        }

        /// <summary>
        /// Gets or sets whether to log events and notifications.
        /// </summary>
        [XmlIgnore]
        public bool LogEvents
        {
            get { return _Flags.HasFlag(LOG_EVENTS); }
            set { _Flags = value ? _Flags | LOG_EVENTS : _Flags & ~LOG_EVENTS; }
        }

        #region Serialization
        /// <summary>
        /// Serializes the object to an XML string.
        /// </summary>
        /// <returns>A string containing the serialized object.</returns>
        public virtual string ToXml()
        {
            return this.ConvertToXml();
        }

        /// <summary>
        /// Sets the dashboard options based on the serialized string.
        /// </summary>
        /// <param name="xml">The string containing the serialized object.</param>
        public virtual void FromXml(string xml)
        {
            // Values are copied exactly as deserialized; Validate is not run here, so call it
            // after loading.
            this.CopyFrom(xml.ConvertFromXml<DashboardOptions>());
        }
        #endregion

        #region Clone
        /// <summary>
        /// Returns a copy of the object to ensure that operations on the object clone do not effect the original object.
        /// </summary>
        /// <returns>A <see cref="DashboardOptions"/> containing the object clone.</returns>
        public DashboardOptions Clone()
        {
            DashboardOptions clone = new DashboardOptions();
            this.CopyTo(clone);
            return clone;
        }
        #endregion

        #region CopyFrom/CopyTo
        /// <summary>
        /// Copies the options from the source object.
        /// </summary>
        /// <param name="options">
        /// The source object.
        /// </param>
        public virtual void CopyFrom(DashboardOptions options)
        {
            // CopyFrom writes the backing fields directly and does not run Validate. Clone and
            // CopyTo therefore keep out-of-range values unchanged.
            this._RealTimeInterval = options.RealTimeInterval;
            this._DiscardInterval = options.DiscardInterval;
            this._RefreshInterval = options.RefreshInterval;
            this._HistoryInterval = options.HistoryInterval;
            this._HistoryPageSize = options.HistoryPageSize;
            this._SubscriptionInterval = options.SubscriptionInterval;
            this._Flags = options.Flags;
        }

        /// <summary>
        /// Copies the options to the destination object.
        /// </summary>
        /// <param name="options">
        /// The destination object.
        /// </param>
        public virtual void CopyTo(DashboardOptions options)
        {
            options.CopyFrom(this);
        }
        #endregion

        /// <summary>
        /// Validates the options.
        /// </summary>
        /// <remarks>This method should be called when the options are loaded from the server.</remarks>
        public void Validate()
        {
            // The lower limits are applied before the cross-checks below, so those checks use the
            // clamped refresh interval. For example, refresh 10 becomes 30, and then discard 40
            // becomes 60.
            if (_RealTimeInterval < DEFAULT_REALTIME_INTERVAL)
            {
                _RealTimeInterval = DEFAULT_REALTIME_INTERVAL;
            }
            // The minimum is half the default, which is 30 seconds.
            if (_RefreshInterval < DEFAULT_REFRESH_INTERVAL/2)
            {
                _RefreshInterval = DEFAULT_REFRESH_INTERVAL/2;
            }
            if (_DiscardInterval < 0)
            {
                _DiscardInterval = 0;
            }
            if (_HistoryInterval < 10)
            {
                _HistoryInterval = 10;
            }

            // A discard interval of 0 stays 0. Any other value is raised to at least twice the
            // refresh interval, so refresh 60 with discard 100 gives 120.
            if (_DiscardInterval > 0 && _DiscardInterval < _RefreshInterval * 2)
            {
                _DiscardInterval = _RefreshInterval * 2;
            }
            // The history interval is doubled once rather than set to twice the refresh interval.
            // With refresh 60, 12 becomes 24.
            if (_HistoryInterval > 0 && _HistoryInterval < _RefreshInterval * 2)
            {
                _HistoryInterval *= 2;
            }
        }

        /// <summary>
        /// The bands yield 10, 20, 30, 60, 120 and 300, then 600 for any count outside them. All
        /// but the first depend on DEFAULT_REFRESH_INTERVAL and DEFAULT_DISCARD_INTERVAL, so
        /// changing those constants changes the retry delays.
        /// </summary>
        public static int GetRetryInterval(int retries)
        {
            if (retries.IsBetween(0, 2))
            {
                return 10;
            }
            else if (retries.IsBetween(3, 5))
            {
                return DEFAULT_REFRESH_INTERVAL / 3;
            }
            else if (retries.IsBetween(6, 8))
            {
                return DEFAULT_REFRESH_INTERVAL / 2;
            }
            else if (retries.IsBetween(9, 11))
            {
                return DEFAULT_REFRESH_INTERVAL;
            }
            else if (retries.IsBetween(12, 14))
            {
                return DEFAULT_REFRESH_INTERVAL * 2;
            }
            else if (retries.IsBetween(15, 17))
            {
                return DEFAULT_DISCARD_INTERVAL;
            }
            return DEFAULT_DISCARD_INTERVAL * 2;
        }

        /// <summary>
        /// The bands yield 3000, 5000 and 7000, and 10000 for every other count, including counts
        /// beyond MAX_RETRIES.
        /// </summary>
        public static int GetRetryTimeout(int retries)
        {
            if (retries.IsBetween(0, 2))
            {
                return 3000;
            }
            else if (retries.IsBetween(3, 5))
            {
                return 5000;
            }
            else if (retries.IsBetween(6, 8))
            {
                return 7000;
            }
            return 10000;
        }

        /// <summary>
        /// Initializes an instance of this object.
        /// </summary>
        public DashboardOptions()
        {
            // The defaults are not validated here. Calling Validate later raises HistoryInterval
            // from 12 to 24, because 12 is less than twice 60.
            _RealTimeInterval = DEFAULT_REALTIME_INTERVAL;
            _RefreshInterval = DEFAULT_REFRESH_INTERVAL;
            _DiscardInterval = DEFAULT_DISCARD_INTERVAL;
            _HistoryInterval = DEFAULT_HISTORY_INTERVAL;
            _HistoryPageSize = DEFAULT_HISTORY_PAGESIZE;
            _SubscriptionInterval = DEFAULT_SUBSCRIPTION_INTERVAL;
            // By default only DISCARD_NOTIFICATIONS_ONREMOVE is set, so LogEvents starts false.
            _Flags = DISCARD_NOTIFICATIONS_ONREMOVE;
        }

        /// <summary>
        /// Initializes an instance of this object.
        /// </summary>
        /// <param name="refreshInterval">The refresh interval in seconds.</param>
        /// <param name="discardInterval">The discard interval in seconds.</param>
        public DashboardOptions(int refreshInterval, int discardInterval)
            : this()
        {
            _RefreshInterval = refreshInterval;
            _DiscardInterval = discardInterval;
            // The arguments are clamped. For example, (10, 0) gives refresh 30 and discard 0, and
            // history becomes 24.
            this.Validate();
        }

        /// <summary>
        /// Initializes an instance of this object.
        /// </summary>
        /// <param name="refreshInterval">The refresh interval in seconds.</param>
        /// <param name="discardInterval">The discard interval in seconds.</param>
        /// <param name="flags">The user-defined flags.</param>
        public DashboardOptions(int refreshInterval, int discardInterval, int flags)
            : this(refreshInterval, discardInterval)
        {
            // The flags replace the defaults, including DISCARD_NOTIFICATIONS_ONREMOVE, so a
            // caller that wants to keep that bit must pass it. Validate never reads the flags, so
            // assigning them after Validate is harmless.
            _Flags = flags;
        }
    }
}

using System;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;
using System.Xml.Serialization;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Class <c>ReadOnlySubscription</c> 
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlySubscription : IReadOnlyEntity<ReadOnlySubscription>, ICloneable<ReadOnlySubscription>
    {
        /// <summary>
        /// The instance module (name)
        /// </summary>
        private readonly string _Module;

        /// <summary>
        /// The instance entity (name)
        /// </summary>
        private readonly string _Entity;

        /// <summary>
        /// The instance action
        /// </summary>
        private readonly string _Action;

        /// <summary>
        /// The instance tag
        /// Will note be copied to new instance
        /// </summary>
        private object _Tag;

        #region "--- Public Properties ---"

        /// <summary>
        /// Gets the ID of this read-only subscription.
        /// </summary>
        [XmlIgnore]
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsCount)]
        public int Id
        {
            get
            {
                // The ID is not stored; it is computed from the event URI each time, which is why
                // it is excluded from XML.
                return Subscription.GetEventId(EventUri);
            }
        }

        #endregion // --- Public Properties ---

        #region "--- IReadOnlyEntity Methods ---"

        /// <summary>
        /// Method <c>Clone</c>.
        /// Clones this read-only subscription.
        /// </summary>
        /// <returns>A clone of this read-only subscription</returns>
        public ReadOnlySubscription Clone()
        {
            // The tag is not carried over to the clone.
            return new ReadOnlySubscription(this);
        }

        #endregion // --- IReadOnlyEntity Methods ---

        #region "--- Public Properties ---"

        /// <summary>
        /// Gets the module of this read-only subscription.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Module
        {
            get
            {
                return _Module;
            }
        }

        /// <summary>
        /// Gets the entity of this read-only subscription.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Entity
        {
            get
            {
                return _Entity;
            }
        }

        /// <summary>
        /// Gets the action of this read-only subscription.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string Action
        {
            get
            {
                return _Action;
            }
        }

        /// <summary>
        /// Gets the event URI of this read-only subscription.
        /// </summary>
        [GdmElement(GdmElementFlags.IsValue | GdmElementFlags.IsAttribute)]
        public string EventUri
        {
            get
            {
                // Built the same way as the notification's event URI so the two can be compared.
                return UriBase.GetUri("notificationevent", true, _Module, _Entity, _Action);
            }
        }

        /// <summary>
        /// Gets or sets the tag of this read-only subscription.
        /// </summary>
        public object Tag
        {
            get
            {
                return _Tag;
            }
            set
            {
                _Tag = value;
            }
        }

        #endregion // --- Public Properties ---

        #region "--- Comparisons ---"

        /// <summary>
        /// Method <c>IsIdentical</c>.
        /// Returns whether specified subscription has identical event URI to that of this instance.
        /// </summary>
        /// <param name="subscription">The subscription to compare</param>
        /// <returns>True if identical, otherwise false</returns>
        public bool IsIdentical(Subscription subscription)
        {
            // Exact comparison ignoring case; no pattern matching.
            return string.Compare(subscription.EventUri, EventUri, 
                StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Method <c>IsSubscribed</c>.
        /// Returns whether this subscription equals another one by comparing event URI.
        /// </summary>
        /// <param name="subscription">The read-only subscription to compare</param>
        /// <returns>True if it matches, otherwise false</returns>
        public bool IsSubscribed(ReadOnlySubscription subscription)
        {
            // Exact comparison ignoring case; a subscription with wildcards only equals one with
            // the same wildcards.
            return string.Compare(subscription.EventUri, EventUri,
                StringComparison.OrdinalIgnoreCase) == 0;
        }

        /// <summary>
        /// Method <c>IsSubscribed</c>.
        /// Returns whether this instance is subscribed to a read-only notification.
        /// </summary>
        /// <param name="notification">The read-only notification to compare</param>
        /// <returns>True if subscribed, otherwise false</returns>
        public bool IsSubscribed(ReadOnlyNotification notification)
        {
            // The notification URI is normalised against this subscription's URI first, so both
            // have the same form before the pattern match.
            var eventUri = PolicyControl.NormalizeUri(notification.EventUri, EventUri);
            // This subscription's event URI is used as a Like pattern, so it can match many
            // notifications; the last argument makes it case-insensitive.
            return Strings.Like(eventUri, EventUri, true);
        }

        /// <summary>
        /// Method <c>IsIdentical</c>.
        /// Returns whether a read-only notification has identical event URI to that of this instance.
        /// </summary>
        /// <param name="notification">The read-only notification to compare</param>
        /// <returns>True if identical, otherwise false</returns>
        public bool IsIdentical(ReadOnlyNotification notification)
        {
            // Same pattern test as IsSubscribed, despite the name suggesting an exact comparison.
            var eventUri = PolicyControl.NormalizeUri(notification.EventUri, EventUri);
            return Strings.Like(eventUri, EventUri, true);
        }

        #endregion // --- Comparisons ---

        #region "--- Constructors ---"

        /// <summary>
        /// Constructor <c>ReadOnlySubscription</c>.
        /// Constructs a new read-only subscription object with default values.
        /// </summary>
        public ReadOnlySubscription()
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlySubscription</c>.
        /// Constructs a new read-only subscription object with the specified notification.
        /// </summary>
        /// <param name="notification">The notification</param>
        public ReadOnlySubscription(Notification notification) : this()
        {
            // A null notification leaves module, entity and action null rather than throwing.
            if (notification == null)
            {
                return;
            }

            _Module = notification.Module;
            _Entity = notification.Entity;
            _Action = notification.Action;
        }

        /// <summary>
        /// Constructor <c>ReadOnlySubscription</c>.
        /// Constructs a new read-only subscription object with the specified subscription.
        /// </summary>
        /// <param name="subscription">The subscription</param>
        public ReadOnlySubscription(Subscription subscription) : this()
        {
            // A null subscription gives an instance with all parts null.
            if (subscription == null)
            {
                return;
            }

            _Module = subscription.Module;
            _Entity = subscription.Entity;
            _Action = subscription.Action;
        }

        /// <summary>
        /// Constructor <c>ReadOnlySubscription</c>.
        /// Constructs a new read-only subscription by copying another one.
        /// </summary>
        /// <param name="subscription">The read-only subscription to be copied</param>
        public ReadOnlySubscription(ReadOnlySubscription subscription) : this()
        {
            // A null source gives an empty instance; the tag is never copied.
            if (subscription == null)
            {
                return;
            }

            _Module = subscription.Module;
            _Entity = subscription.Entity;
            _Action = subscription.Action;
        }

        /// <summary>
        /// Constructor <c>ReadOnlySubscription</c>.
        /// Constructs a new read-only subscription object with the specified values.
        /// </summary>
        /// <param name="module">The module</param>
        /// <param name="entity">The entity</param>
        /// <param name="action">The action</param>
        public ReadOnlySubscription(string module, string entity, string action) : this()
        {
            // Arguments are stored as given; they are not checked.
            _Module = module;
            _Entity = entity;
            _Action = action;
        }

        #endregion // --- Constructors ---
    }
}

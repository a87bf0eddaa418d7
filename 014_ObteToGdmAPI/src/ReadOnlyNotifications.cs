using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Class <c>ReadOnlyNotifications</c> 
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlyNotifications : ReadOnlyEntities<ReadOnlyNotifications, ReadOnlyNotification>
    {
        /// <summary>
        /// Method <c>Find</c>.
        /// Finds the read-only notification with the specified URI.
        /// </summary>
        /// <param name="uri">The URI</param>
        /// <returns>The notification</returns>
        public ReadOnlyNotification Find(string uri)
        {
            // Uses int.MinValue as the exclusion ID so no ID is excluded.
            return Find(uri, FindByMethod.Uri, int.MinValue, true);
        }

        /// <summary>
        /// Method <c>Find</c>.
        /// Finds the read-only notification with a specified criterion (method).
        /// </summary>
        /// <param name="expression">The URI</param>
        /// <param name="findBy">The method to use when finding the read-only notification</param>
        /// <param name="excludeId">The ID to be excluded from the comparison</param>
        /// <param name="ignoreCase">If the comparison should ingore casing</param>
        /// <returns>The read-only notification</returns>
        public override ReadOnlyNotification Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Only URI matching is implemented: findBy, excludeId and ignoreCase are not used,
            // matching is always case-insensitive, and a non-string expression fails at the cast.
            return (from p in this
                    where string.Compare(p.Uri, (string) expression, StringComparison.OrdinalIgnoreCase) == 0
                    select p).FirstOrDefault();
        }

        /// <summary>
        /// Method <c>AsNotifications</c>.
        /// Converts this object to a notifications object.
        /// </summary>
        /// <returns>The notifications</returns>
        public Notifications AsNotifications()
        {
            // Each element is converted on its own, so the returned collection holds new editable
            // notifications, not these instances.
            return new Notifications(this.Select(p => p.AsNotification()));
        }

        #region "--- Protected Methods ---"

        /// <summary>
        /// Method <c>Add</c>.
        /// Adds a read-only notification to the collection.
        /// </summary>
        /// <param name="notification">The read-only notification</param>
        protected void Add(ReadOnlyNotification notification)
        {
            // Mutators are protected so the collection stays read-only to outside callers; only
            // subclasses can change it.
            InnerList.Add(notification);
        }

        /// <summary>
        /// Method <c>AddRange</c>.
        /// Adds the elements of a collection of read-only notifications to the collection.
        /// </summary>
        /// <param name="notifications">The collection of read-only notifications</param>
        protected void AddRange(List<ReadOnlyNotification> notifications)
        {
            // Null entries in the list are added as they are and are not filtered.
            InnerList.AddRange(notifications);
        }

        /// <summary>
        /// Method <c>AddRange</c>.
        /// Adds the elements of a collection of read-only notifications to the collection.
        /// </summary>
        /// <param name="notifications">The collection of read-only notifications</param>

        protected void AddRange(ReadOnlyNotifications notifications)
        {
            // Adds from another read-only collection by enumeration; the element instances are
            // shared, not cloned.
            InnerList.AddRange(notifications);
        }

        /// <summary>
        /// Method <c>InsertRange</c>.
        /// Inserts the elements of a collection of read-only notifications 
        /// into the collection at the specified index.
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="notifications">The collection of read-only notifications</param>
        protected void InsertRange(int index, List<ReadOnlyNotification> notifications)
        {
            // The index must lie within zero and the current count, otherwise the list throws.
            InnerList.InsertRange(index, notifications);
        }

        /// <summary>
        /// Method <c>Clear</c>.
        /// Removes all read-only notifications from the collection.
        /// </summary>
        protected void Clear()
        {
            InnerList.Clear();
        }

        /// <summary>
        /// Method <c>Remove</c>.
        /// Removes first occurrence of a specific read-only notification 
        /// from the collection.
        /// </summary>
        /// <param name="notification">The read-only notification</param>
        protected void Remove(ReadOnlyNotification notification)
        {
            // Removes only the first matching occurrence; duplicates remain.
            InnerList.Remove(notification);
        }

        /// <summary>
        /// Method <c>RemoveAt</c>.
        /// Removes the read-only notification at a specified index of the collection.
        /// </summary>
        /// <param name="index">The index</param>
        protected void RemoveAt(int index)
        {
            InnerList.RemoveAt(index);
        }

        /// <summary>
        /// Method <c>RemoveRange</c>.
        /// Removes a range of read-only notifications from the collection.
        /// </summary>
        /// <param name="index">The index</param>
        /// <param name="count">The count</param>
        protected void RemoveRange(int index, int count)
        {
            // The index and count must describe a range inside the list, otherwise the list
            // throws.
            InnerList.RemoveRange(index, count);
        }

        #endregion // --- Protected Methods ---

        /// <summary>
        /// Method <c>Contains</c>.
        /// Returns a Boolean value indicating whether the read-only notification is contained in this collection.
        /// </summary>
        /// <param name="uri">The URI to test for</param>
        /// <returns>Boolean indicating if test was successful</returns>
        public bool Contains(string uri)
        {
            // Case-insensitive, because it goes through the URI Find.
            return (Find(uri) != null);
        }

        #region "--- Constructors ---"

        /// <summary>
        /// Constructor <c>ReadOnlyNotifications</c>.
        /// Constructs a new empty read-only notifications collection with a capacity of 300.
        /// </summary>
        public ReadOnlyNotifications()
            : base(300)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotifications</c>.
        /// Constructs a new empty read-only notififications collection with the specified capacity.
        /// </summary>
        /// <param name="capacity">The capacity</param>
        public ReadOnlyNotifications(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlyNotifications</c>.
        /// Constructs a new collection with the specified collection of read-only notifications.
        /// </summary>
        /// <param name="notifications">The collection of read-only notifications</param>
        public ReadOnlyNotifications(IEnumerable<ReadOnlyNotification> notifications)
            : base(notifications)
        {
        }

        #endregion // --- Constructors ---
    }
}

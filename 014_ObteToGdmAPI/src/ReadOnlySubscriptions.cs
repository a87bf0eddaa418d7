using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Class <c>ReadOnlySubscriptions</c> 
    /// </summary>
    [ComVisible(false)]
    public class ReadOnlySubscriptions : ReadOnlyEntities<ReadOnlySubscriptions, ReadOnlySubscription>
    {
        /// <summary>
        /// Method <c>Find</c>.
        /// Finds the read-only subscription with a specified ID.
        /// </summary>
        /// <param name="id">The ID</param>
        /// <returns>The read-only subscription</returns>
        public ReadOnlySubscription Find(int id)
        {
            // Searches by the ID derived from each subscription's event URI.
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Method <c>Find</c>.
        /// Finds the read-only subscription with the specified event URI.
        /// </summary>
        /// <param name="uri">The event URI</param>
        /// <returns>The read-only subscription</returns>
        public ReadOnlySubscription Find(string uri)
        {
            // Matches against the subscription's event URI, not a notification URI.
            return Find(uri, FindByMethod.Uri);
        }

        /// <summary>
        /// Method <c>Find</c>.
        /// Finds the read-only subscription with a specified criterion (method).
        /// </summary>
        /// <param name="expression">The search expression</param>
        /// <param name="findBy">The method to use when finding</param>
        /// <param name="excludeId">The ID to be excluded from the comparison (N/A)</param>
        /// <param name="ignoreCase">If the comparison should ingore casing</param>
        /// <returns>The read-only subscription</returns>
        public override ReadOnlySubscription Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Any findBy other than ID falls through to event-URI matching; excludeId is not used,
            // and Convert.ToInt32 throws on a non-numeric expression.
            return (findBy == FindByMethod.Id)
                ? (from p in this
                   where p.Id == Convert.ToInt32(expression)
                   select p).FirstOrDefault()
                : (from p in this
                   where string.Compare(p.EventUri, Convert.ToString(expression), ignoreCase) == 0
                   select p).FirstOrDefault();
        }

        /// <summary>
        /// Method <c>Contains</c>.
        /// Returns a Boolean value indicating whether the read-only subscription is contained in this collection.
        /// </summary>
        /// <param name="id">The ID to test for</param>
        /// <returns>Boolean indicating if test was successful</returns>
        public bool Contains(int id)
        {
            // The ID is derived from the event URI, so two subscriptions with the same event URI
            // report the same ID.
            return Find(id) != null;
        }

        /// <summary>
        /// Method <c>Contains</c>.
        /// Returns a Boolean value indicating whether the read-only subscription is contained in this collection.
        /// </summary>
        /// <param name="uri">The URI to test for</param>
        /// <returns>Boolean indicating if test was successful</returns>
        public bool Contains(string uri)
        {
            // Case-insensitive by default through Find.
            return Find(uri) != null;
        }

        #region "--- Constructors ---"

        /// <summary>
        /// Constructor <c>ReadOnlySubscriptions</c>.
        /// Constructs a new empty collection with a capacity of 30.
        /// </summary>
        public ReadOnlySubscriptions()
            : base(30)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlySubscriptions</c>.
        /// Constructs a new empty collection with a specified capacity.
        /// </summary>
        /// <param name="capacity">The capacity</param>
        public ReadOnlySubscriptions(int capacity)
            : base(capacity)
        {
        }

        /// <summary>
        /// Constructor <c>ReadOnlySubscriptions</c>.
        /// Constructs a new collection with the specified collection of read-only subscriptions.
        /// </summary>
        /// <param name="subscriptions">The collection of read-only subscriptions</param>
        public ReadOnlySubscriptions(IEnumerable<ReadOnlySubscription> subscriptions)
            : base(subscriptions)
        {
        }

        #endregion // --- Constructors ---
    }
}

using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Schema;
using System.Xml.Serialization;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a collection of notification alert objects.
    /// </summary>
    [Serializable]
    [Guid("F50C9589-9D37-4B6B-9962-6A9FD1967AE2")]
    [ComDefaultInterface(typeof(_NotificationAlerts)),
    ClassInterface(ClassInterfaceType.None)]
    public class NotificationAlerts : Entities<NotificationAlerts, NotificationAlert>, _NotificationAlerts
    {
        #region _NotificationAlerts Interface
        /// <summary>
        /// IEnumerator&lt;T&gt; derives from IEnumerator, so this cast always succeeds.
        /// </summary>
        System.Collections.IEnumerator _NotificationAlerts.GetEnumerator()
        {
            return (System.Collections.IEnumerator)this.GetEnumerator();
        }

        /// <summary>
        /// The parameter is passed by ref only for COM array marshalling. The array itself is never
        /// reassigned.
        /// </summary>
        void _NotificationAlerts.FromArray(ref NotificationAlert[] alerts)
        {
            base.FromArray(alerts);
        }

        void _NotificationAlerts.AddRange(NotificationAlerts alerts)
        {
            base.AddRange(alerts);
        }

        void _NotificationAlerts.InsertRange(int index, NotificationAlerts alerts)
        {
            base.InsertRange(index, alerts);
        }

        /// <summary>
        /// The range is wrapped in a NotificationAlerts so COM clients receive the collection type
        /// rather than a generic list.
        /// </summary>
        NotificationAlerts _NotificationAlerts.GetRange(int index, int count)
        {
            return new NotificationAlerts(base.GetRange(index, count));
        }

        Int32Collection _NotificationAlerts.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _NotificationAlerts.GetUris()
        {
            return new StringCollection(this.GetUris());
        }
        #endregion

        #region Sort
        /// <summary>
        /// Sorts the notification based on the specified sort routine.
        /// </summary>
        public override void Sort(SortByMethod sortBy)
        {
            // Sorting without the flag also sorts each alert's events and policies.
            Sort(sortBy, true);
        }

        /// <summary>
        /// Sorts the notification based on the specified sort routine.
        /// </summary>
        public void Sort(SortByMethod sortBy, bool children)
        {
            // Sort the notification alerts
            base.Sort(sortBy);

            // Check if child collections should be sorted
            if (!children)
            {
                return;
            }

            // Iterate through each alert
            foreach (NotificationAlert alert in this)
            {
                // Sort the corresponding notification events
                if (alert.HasEvents)
                {
                    // Each child collection is sorted by its own parameterless Sort, not by
                    // sortBy. Alerts without events or policies are skipped.
                    alert.Events.Sort();
                }

                // Sort the corresponding notification policies
                if (alert.HasPolicies)
                {
                    alert.Policies.Sort();
                }
            }
        }

        /// <summary>
        /// Performs type-specific sorting.
        /// </summary>
        protected override int Compare(NotificationAlert x, NotificationAlert y)
        {
            int compare = 0;
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    {
                        compare = x.Id.CompareTo(y.Id);
                        break;
                    }
                case SortByMethod.UserId:
                    {
                        compare = x.UserId.CompareTo(y.UserId);
                        break;
                    }
                default:
                    {
                        // Every sort method other than Id and UserId falls back to ordinal,
                        // case-insensitive name order. String.Compare places a null name before
                        // any other name.
                        compare = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                        break;
                    }
            }
            return compare;
        }
        #endregion 

        #region Find
        /// <summary>
        /// Searches for and returns the collection entry with the specified identifier.
        /// </summary>
        /// <param name="id">The identifier of the entry to find in the collection.</param>
        /// <returns>The collection entry, or null if an entry with the specified identifier cannot be found.</returns>
        public NotificationAlert Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Searches for and returns the collection entry with the specified name.
        /// </summary>
        /// <param name="name">The name of the entry to find in the collection.</param>
        /// <returns>The collection entry, or null if an entry with the specified name cannot be found.</returns>
        public NotificationAlert Find(string name)
        {
            return this.Find(name, FindByMethod.Name);
        }

        /// <summary>
        /// Searches for and returns the collection entry with the specified identifier.
        /// </summary>
        /// <param name="expression">The identifier or name of the entry to find in the collection.</param>
        /// <param name="findBy">Specifies whether to search by the name or the identifier specified by the expression.</param>
        /// <param name="excludeId">The identifier of the entry to exclude when searching by name.</param>
        /// <param name="ignoreCase">If true, ignores the case during the comparisons.</param>
        /// <returns>The collection entry, or null if an entry with the specified setting cannot be found.</returns>
        public override NotificationAlert Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            NotificationAlert alert;
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        // Convert.ToInt32 runs for each alert, so a non-numeric expression throws
                        // on the first element but not on an empty collection. excludeId plays no
                        // part in the Id search.
                        alert = this.FirstOrDefault(p => (p.Id == Convert.ToInt32(expression)));
                        break;
                    }
                case FindByMethod.Name:
                    {
                        // The bool overload of string.Compare is culture-sensitive, unlike the
                        // ordinal comparison used for sorting. Passing excludeId lets a caller
                        // find a different alert with the same name. The default, int.MinValue,
                        // excludes nothing.
                        alert = this.FirstOrDefault(p => (string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 &&
                            p.Id != excludeId));
                        break;
                    }
                default:
                    {
                        // If IsNumeric reports the expression as numeric, the search is by Id;
                        // otherwise it is by name. The recursion ends because the method it passes
                        // is always Id or Name.
                        alert = this.Find(expression, expression.IsNumeric() ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
                        break;
                    }
            }
            return alert;
        }

        /// <summary>
        /// Removes the collection entry with the specified identifier.
        /// </summary>
        /// <param name="id">The identifier of the entry to remove from the collection.</param>
        public void Remove(int id)
        {
            this.Remove(this.Find(id));
        }

        /// <summary>
        /// Removes the collection entry with the specified name.
        /// </summary>
        /// <param name="name">The name of the entry to remove from the collection.</param>
        public void Remove(string name)
        {
            // The name match ignores case, and only the first matching alert is passed to Remove.
            this.Remove(this.Find(name));
        }

        /// <summary>
        /// Determines whether the collection contains an entry that has the specified identifier.
        /// </summary>
        /// <param name="id">The identifier of the item to locate in the collection.</param>
        /// <returns>True if item is found, otherwise false.</returns>
        public bool Contains(int id)
        {
            return (this.Find(id) != null);
        }

        /// <summary>
        /// Determines whether the collection contains an entry that has the specified name.
        /// </summary>
        /// <param name="name">The name of the item to locate in the collection.</param>
        /// <returns>True if item is found, otherwise false.</returns>
        public bool Contains(string name)
        {
            // The default ignoreCase makes this check case-insensitive, so "Alert" and "alert"
            // both match.
            return (this.Find(name) != null);
        }
        #endregion

        #region Constructor(s)
        /// <summary>
        /// Initializes an instance of this object.
        /// </summary>
        public NotificationAlerts()
            : base(10)
        { }

        /// <summary>
        /// Initializes this object.
        /// </summary>
        public NotificationAlerts(int capacity)
            : base(capacity)
        { }

        /// <summary>
        /// Initializes a new instance and adds the specified elements.
        /// </summary>
        /// <param name="alerts">The notification alert objects to add to the collection.</param>
        public NotificationAlerts(IEnumerable<NotificationAlert> alerts) : 
            base(alerts)
        { }
        #endregion

        NotificationAlert[] _NotificationAlerts.ToArray()
        {
            return this.ToArray();
        }

        /// <summary>
        /// The result comes from Swap in Entities and is passed to the COM client unchanged.
        /// </summary>
        bool _NotificationAlerts.Swap(int fromIndex, int toIndex)
        {
            return this.Swap(fromIndex, toIndex);
        }

        void _NotificationAlerts.RemoveRange(int index, int count)
        {
            this.RemoveRange(index, count);
        }

        void _NotificationAlerts.Reverse()
        {
            this.Reverse();
        }

        void _NotificationAlerts.ReverseRange(int index, int count)
        {
            this.ReverseRange(index, count);
        }

        void _NotificationAlerts.Remove(NotificationAlert alert)
        {
            this.Remove(alert);
        }
    }
}

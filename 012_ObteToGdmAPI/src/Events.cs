using System;
using System.Linq;
using System.Xml.Serialization;
using System.Collections;
using System.Collections.Generic;
using ObteTo.Gdm.Base;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Strong typed generic class of Event.
    /// </summary>
    [Serializable]
    [Guid("E5F9F326-E612-45ef-8CC3-F817CE610A0E")]
    [ComDefaultInterface(typeof(_Events))]
    [ClassInterface(ClassInterfaceType.None)]
    public class Events : Entities<Events, Event>, _Events
    {
        #region Interface Implementations
        System.Collections.IEnumerator _Events.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        /// <summary>
        /// COM passes the array by reference; only its contents are read here.
        /// </summary>
        void _Events.FromArray(ref Event[] events)
        {
            FromArray(events);
        }

        void _Events.AddRange(Events events)
        {
            AddRange(events);
        }

        void _Events.InsertRange(int index, Events events)
        {
            InsertRange(index, events);
        }

        Events _Events.GetRange(int index, int count)
        {
            // Wraps the range in a new collection so COM clients receive the Events type.
            return new Events(GetRange(index, count));
        }

        Int32Collection _Events.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Events.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        /// <summary>
        /// Ties are not broken, so items with equal keys keep no defined order among themselves.
        /// </summary>
        protected override int Compare(Event x, Event y)
        {
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);

                case SortByMethod.Type:
                    // Dereferences StatusType on both events, so every event must have a non-null
                    // status type when sorting by type.
                    return x.StatusType.Id.CompareTo(y.StatusType.Id);

                case SortByMethod.User:
                    // Ordinal, case-insensitive; String.Compare places a null user before any
                    // non-null value.
                    return String.Compare(x.User, y.User, StringComparison.OrdinalIgnoreCase);

                case SortByMethod.Uri:
                    return String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);

                default:
                    // Any sort method without its own case, including unlisted ones, orders by
                    // start time.
                    return x.StartTime.CompareTo(y.StartTime);
            }
        }
        #endregion

        #region Finders
        /// <summary>
        /// Find a event by a type specified id.
        /// </summary>        
        /// <param name="id">Specific integer id.</param>
        /// <returns>Returns the found event or null if not found.</returns>
        public Event Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Find a event by a method and expression.
        /// </summary>
        /// <param name="expression">An expression to match by.</param>
        /// <param name="findBy">The method to find by.</param>
        /// <param name="excludeId">Excludes event with specified id.</param> 
        /// <param name="ignoreCase">specifies whether or not to match case.</param>
        /// <returns>Returns the found event or null if not found.</returns>
        public override Event Find(object expression, FindByMethod findBy, 
            int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // Matches on Uri when asked, otherwise on Id; the event with excludeId is skipped.
            // For an Id match the expression must convert to an int.
            switch (findBy)
            {
                case FindByMethod.Uri:
                    string uri = Convert.ToString(expression);
                    return this.FirstOrDefault(p => p.Id != excludeId && String.Compare(p.Uri, uri,
                        ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) == 0);

                default:
                    int id = Convert.ToInt32(expression);
                    return this.FirstOrDefault(p => p.Id != excludeId && p.Id == id);
            }
        }
        #endregion

        #region Collection Helpers
        /// <summary>
        /// Invoke ResetIds on all events.
        /// </summary>
        public virtual void ResetIds()
        {
            // Each event sets its id to zero and resets its status type, properties and
            // identities.
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// Removes a event at a specified id.
        /// </summary>
        /// <param name="id">The id of the event to remove.</param>
        public void Remove(int id)
        {
            Remove(this.Find(id));
        }

        /// <summary>
        /// A convenience method to determine if a event already
        /// exists in the collection by id. 
        /// </summary>
        /// <param name="id">Specifies the id to search for.</param>
        /// <returns>Returns true if found, otherwise false.</returns>
        public bool Contains(int id)
        {
            // Uses the Id lookup, so duplicate ids count as present once the first is found.
            return this.Find(id) != null;
        }
        #endregion

        /// <summary>
        /// Create an instance with a default capacity of 10.
        /// </summary>        
        public Events() : base(10) { }

        /// <summary>
        /// Create an instance with a specified capacity.
        /// </summary>        
        /// <param name="capacity">Specifies the initial capacity to set..</param>
        public Events(int capacity) : base(capacity) { }

        /// <summary>
        /// Create an instance and add from a specified enumerator.
        /// </summary>        
        /// <param name="events">The events enumerator to retrieve events from.</param>
        public Events(IEnumerable<Event> events) : base(events) { }

        Event[] _Events.ToArray()
        {
            return ToArray();
        }

        bool _Events.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _Events.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _Events.Reverse()
        {
            Reverse();
        }

        void _Events.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }
        
        void _Events.Remove(Event @event)
        {
            Remove(@event);
        }
    }
}

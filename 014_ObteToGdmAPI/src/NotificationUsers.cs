using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// A collection (list) of <see cref="NotificationUser"/> objects.
    /// </summary>
    [Serializable()]
    [Guid("44A528AF-5AAD-47F6-8BC0-0983DDDDA9CA")]
    [ComDefaultInterface(typeof(_NotificationUsers))]
    [ClassInterface(ClassInterfaceType.None)]
    public class NotificationUsers : Entities<NotificationUsers, NotificationUser>, _NotificationUsers
    {
        #region Properties
        #endregion
        #region IEnumerable Implementation
        IEnumerator _NotificationUsers.GetEnumerator() { return GetEnumerator(); }
        #endregion
        #region Public Methods
        void _NotificationUsers.FromArray(ref NotificationUser[] users)
        {
            base.FromArray(users);
        }
        void _NotificationUsers.AddRange(NotificationUsers users)
        {
            base.AddRange(users);
        }
        void _NotificationUsers.InsertRange(int index, NotificationUsers users)
        {
            base.InsertRange(index, users);
        }
        NotificationUsers _NotificationUsers.GetRange(int index, int count)
        {
            // Wraps the base range in a new NotificationUsers so COM callers get the collection
            // type and not a plain list.
            return new NotificationUsers(base.GetRange(index, count));
        }
        Int32Collection _NotificationUsers.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }
        #endregion
        #region Protected Overrides
        /// <summary>Compare the settings ignoring case based on the method.</summary>
        protected override int Compare(NotificationUser x, NotificationUser y)
        {
            // The User sort compares TypeId, not UserId; the Value sort compares UserId. Any other
            // sort method falls back to Id.
            int result;
            switch (SortBy)
            {
                case SortByMethod.User:
                    result = x.TypeId.CompareTo(y.TypeId);
                    break;
                case SortByMethod.Value:
                    result = x.UserId.CompareTo(y.UserId);
                    break;
                default:
                    result = x.Id.CompareTo(y.Id);
                    break;
            }
            return result;
        }
        #endregion
        #region Find / Remove by Name and Location
        /// <summary>Locates the notification user which has the specified id.</summary>
        /// <param name="id">The id.</param>
        /// <returns>Returns the <see cref="NotificationUser"/> with the specified start Id; otherwise null.</returns>
        public NotificationUser Find(int id)
        {
            // Convenience lookup by the entry's own Id; excludeId and ignoreCase take no part in
            // this type's search.
            return Find(id, FindByMethod.Id, int.MinValue, true);
        }

        /// <summary>Locates the specified notification user based on expression.</summary>
        public override NotificationUser Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Only UserId gets its own branch; every other FindByMethod searches by Id.
            // Convert.ToInt32 throws when the expression cannot be turned into an int, and it runs
            // again for each item checked.
            if (findBy == FindByMethod.UserId)
                return this.FirstOrDefault(p => p.UserId == Convert.ToInt32(expression));
            return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        }

        /// <summary>Removes the specified id.</summary>
        public void Remove(int id) { Remove(Find(id)); }
        /// <summary>Checks if the specified id exists in the collection.</summary>
        public bool Contains(int id) { return Find(id) != null; }

        #endregion
        #region Nested (Protected) Classes
        #endregion
        #region Constructors

        /// <summary>Initializes a new instance of the <see cref="NotificationUsers"/> class.</summary>
        public NotificationUsers() : base(30) { }

        /// <summary>Initializes a new instance of the <see cref="NotificationUsers"/> class.</summary>
        public NotificationUsers(int capacity) : base(capacity) { }

        /// <summary>Initializes a new instance of the <see cref="NotificationUsers"/> class.</summary>
        public NotificationUsers(IEnumerable<NotificationUser> users)
            : base(users) { }

        #endregion
        #region _NotificationUsers Methods

        NotificationUser[] _NotificationUsers.ToArray()
        {
            return base.ToArray();
        }

        // Summary:
        //     Swaps items with the specified indexes locations.
        //
        // Parameters:
        //   fromIndex:
        //     The fromIndex.
        //
        //   toIndex:
        //     To index.
        //
        // Returns:
        //     Returns true if succeded, otherwise returns false.
        bool _NotificationUsers.Swap(int fromIndex, int toIndex)
        {
            // Returns false, rather than throwing, when the swap does not succeed.
            return base.Swap(fromIndex, toIndex);
        }

        // Summary:
        //     Removes a range of elements from the System.Collections.Generic.List`1.
        //
        // Parameters:
        //   index:
        //     The zero-based starting index of the range of elements to remove.
        //
        //   count:
        //     The number of elements to remove.
        //
        // Exceptions:
        //   System.ArgumentOutOfRangeException:
        //     index is less than 0.-or-count is less than 0.
        //
        //   System.ArgumentException:
        //     index and count do not denote a valid range of elements in the System.Collections.Generic.List`1.
        void _NotificationUsers.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }
        void _NotificationUsers.Reverse()
        {
            base.Reverse();
        }
        void _NotificationUsers.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }
        void _NotificationUsers.Remove(NotificationUser user)
        {
            base.Remove(user);
        }
        #endregion
    }
}

/*
 * Holds an ordered list of Notification items on the generic Entities base and exposes it to COM
 * through _Notifications. Its explicit members forward to base or public methods and wrap ranges,
 * ids and uris in COM-facing collection types. Find is the core lookup: Remove, Contains and both
 * typed Find overloads go through it, matching by Id or by Uri. Compare picks the sort key from
 * the base SortBy setting, and GetNotifications filters by an event uri built from module, entity
 * and action.
 */
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("FA2A6A5B-66F1-4C51-AF41-F89A3B39A2F8")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Notifications))]
    [Serializable]
    public class Notifications : Entities<Notifications, Notification>, _Notifications
    {
        System.Collections.IEnumerator _Notifications.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _Notifications.FromArray(ref Notification[] notifications)
        {
            this.FromArray(notifications);
        }

        void _Notifications.AddRange(Notifications notifications)
        {
            AddRange(notifications);
        }

        void _Notifications.InsertRange(int index, Notifications notifications)
        {
            this.InsertRange(index, notifications);
        }

        Notifications _Notifications.GetRange(int index, int count)
        {
            return new Notifications(this.GetRange(index, count));
        }

        Int32Collection _Notifications.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _Notifications.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        Notification[] _Notifications.ToArray()
        {
            return base.ToArray();
        }

        bool _Notifications.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _Notifications.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _Notifications.Reverse()
        {
            base.Reverse();
        }

        void _Notifications.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _Notifications.Remove(Notification notification)
        {
            base.Remove(notification);
        }

        /// <summary>
        /// String keys compare case-insensitively and ordinally, and numeric keys by value. Time is
        /// the fallback key, so any SortBy not listed here orders notifications by time.
        /// </summary>
        protected override int Compare(Notification x, Notification y)
        {
            int result;

            switch (base.SortBy)
            {
                case SortByMethod.Id:
                    result = x.Id.CompareTo(y.Id);
                    break;
                case SortByMethod.Module:
                    result = String.Compare(x.Module, y.Module, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Entity:
                    result = String.Compare(x.Entity, y.Entity, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Action:
                    result = String.Compare(x.Action, y.Action, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Name:
                    result = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Status:
                    result = x.Status.CompareTo(y.Status);
                    break;
                case SortByMethod.UserId:
                    result = x.UserId.CompareTo(y.UserId);
                    break;
                case SortByMethod.Uri:
                    result = String.Compare(x.Uri, y.Uri, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    result = x.Time.CompareTo(y.Time);
                    break;
            }
            return result;
        }

        public Notification Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        public Notification Find(string uri)
        {
            return Find(uri, FindByMethod.Uri);
        }

        /// <summary>
        /// Returns the first match in list order, or null. The Id branch ignores both excludeId and
        /// ignoreCase, and only the Uri branch honours them. That branch skips an item whose Id
        /// equals excludeId, so a uri can be checked against every item but one.
        /// </summary>
        public override Notification Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            Notification result;
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Convert.ToInt32 runs inside the predicate, so an expression it cannot
                    // convert throws only when the list has at least one item; an empty list
                    // returns null.
                    result = this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    break;
                case FindByMethod.Uri:
                    result = this.FirstOrDefault(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
                    break;
                default:
                    // Any other FindByMethod picks a branch from the expression itself: Id when
                    // Information.IsNumeric accepts it, Uri otherwise. The recursive call always
                    // passes one of those two, so it does not recurse again.
                    result = Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Uri, excludeId, ignoreCase);
                    break;
            }
            return result;
        }

        public IEnumerable<Notification> GetNotifications(string module, string entity, string action)
        {
            // Builds the event uri with UriBase.GetUri from the fixed segment notificationevent
            // and the three parts, then matches it against each notification's EventUri.
            return GetNotifications(UriBase.GetUri("notificationevent", true, module, entity, action));
        }

        public IEnumerable<Notification> GetNotifications(string eventUri)
        {
            // Delegates matching to the Like extension on EventUri, with its flag set to true.
            return this.Like(p => p.EventUri, eventUri, true);
        }

        public void EnforceStatuses()
        {
            this.ForEach(p => p.EnforceStatus());
        }

        /// <summary>
        /// Does the same as the instance method but works on any sequence of notifications, such as
        /// a GetNotifications result.
        /// </summary>
        internal static void EnforceStatuses(IEnumerable<Notification> notifications)
        {
            notifications.ForEach(p => p.EnforceStatus());
        }

        #region methods
        /// <summary>
        /// An unknown id passes null on to the base Remove.
        /// </summary>
        public void Remove(int id)
        {
            Remove(Find(id));
        }

        public void Remove(string uri)
        {
            Remove(Find(uri));
        }

        /// <summary>
        /// Reuses Find, so the match follows the same rules as the Id branch there.
        /// </summary>
        public bool Contains(int id)
        {
            return Find(id) != null;
        }

        public bool Contains(string uri)
        {
            return Find(uri) != null;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Hands an initial capacity of 100 to the base.
        /// </summary>
        public Notifications()
            : base(100)
        {
        }

        public Notifications(int capacity)
            : base(capacity)
        {
        }

        public Notifications(IEnumerable<Notification> notifications)
            : base(notifications)
        {
        }
        #endregion
    }
}

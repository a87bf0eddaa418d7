/*
 * Holds a list of DataUser records on top of the generic Entities base and adds COM-visible
 * wrappers and integer lookups. The explicit _DataUsers members forward to the base list, wrapping
 * results as DataUsers or Int32Collection where the interface needs those types. Find(int),
 * Remove(int) and Contains(int) all route through the Find override, so they share its matching
 * rule.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ObteTo.Gdm.Base;
using System.Xml.Serialization;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("429D7485-B059-4BF7-8B8C-B88E2E82BBA0")]
    [ComDefaultInterface(typeof(_DataUsers))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable()]
    public class DataUsers : Entities<DataUsers, DataUser>, _DataUsers
    {
        /// <summary>
        /// Passes a default initial capacity of 30 to the base constructor.
        /// </summary>
        public DataUsers()
            : this(30)
        { }

        public DataUsers(int capacity)
            : base(capacity)
        { }

        public DataUsers(IEnumerable<DataUser> users)
            : base(users)
        { }

        #region COM interface

        IEnumerator _DataUsers.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _DataUsers.FromArray(ref DataUser[] users)
        {
            base.FromArray(users);
        }

        void _DataUsers.AddRange(DataUsers users)
        {
            base.AddRange(users);
        }

        void _DataUsers.InsertRange(int index, DataUsers users)
        {
            base.InsertRange(index, users);
        }

        DataUsers _DataUsers.GetRange(int index, int count)
        {
            // Wraps the base range in a new DataUsers, so the interface returns this collection
            // type rather than the base return type.
            return new DataUsers(base.GetRange(index, count));
        }

        Int32Collection _DataUsers.GetIds()
        {
            return new Int32Collection(((IEnumerable<IReadOnlyId>)this).GetIds());
        }

        DataUser[] _DataUsers.ToArray()
        {
            return base.ToArray();
        }

        bool _DataUsers.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _DataUsers.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _DataUsers.Reverse()
        {
            base.Reverse();
        }

        void _DataUsers.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _DataUsers.Remove(DataUser user)
        {
            base.Remove(user);
        }

        #endregion

        protected override int Compare(DataUser x, DataUser y)
        {
            // Orders users by Id in ascending order, so Id 3 comes before Id 8; UserId plays no
            // part in the ordering.
            return x.Id.CompareTo(y.Id);
        }

        #region Search methods

        public DataUser Find(int id)
        {
            // Passes FindByMethod.Id, which the override maps to UserId. For a list holding one
            // user with Id 1 and UserId 7, Find(7) returns that user and Find(1) returns null.
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Matches on UserId only for FindByMethod.Id; every other mode, Code included,
        /// compares Id. excludeId and ignoreCase are ignored. Convert.ToInt32 throws on a
        /// non-numeric expression, and null converts to 0.
        /// </summary>
        public override DataUser Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            if (findBy == FindByMethod.Id)
                return this.FirstOrDefault(p => p.UserId == Convert.ToInt32(expression));
            else
                return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
        }

        public void Remove(int id)
        {
            // Targets the first user whose UserId equals id, as located by Find(int).
            base.Remove(this.Find(id));
        }

        public bool Contains(int id)
        {
            // True when any user has a UserId equal to id.
            return this.Find(id) != null;
        }
        #endregion
    }
}

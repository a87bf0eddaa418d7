/*
 * Keeps an ordered list of DataContact items on the generic Entities base and adds lookups by Id
 * or full name. The explicit _DataContacts members expose the base list operations to COM, mostly
 * by forwarding. GetRange and GetIds wrap the base results in DataContacts and Int32Collection.
 * Sorting goes through the Compare override, and every Find, Remove and Contains overload ends in
 * the single Find(object, FindByMethod, ...) switch.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    [Serializable]
    [Guid("73F19A68-3CE8-4D74-B948-4046B859F2AC")]
    [ComDefaultInterface(typeof(_DataContacts))]
    [ClassInterface(ClassInterfaceType.None)]
    public class DataContacts : Entities<DataContacts, DataContact>, _DataContacts
    {
        #region COM stuff

        IEnumerator _DataContacts.GetEnumerator()
        {
            return this.GetEnumerator();
        }

        void _DataContacts.FromArray(ref DataContact[] contacts)
        {
            base.FromArray(contacts);
        }

        void _DataContacts.AddRange(DataContacts contacts)
        {
            base.AddRange(contacts);
        }

        void _DataContacts.InsertRange(int index, DataContacts contacts)
        {
            base.InsertRange(index, contacts);
        }

        DataContact[] _DataContacts.ToArray()
        {
            return base.ToArray();
        }

        bool _DataContacts.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        /// <summary>
        /// Builds a new DataContacts from the base range, so COM receives the collection type the
        /// interface declares.
        /// </summary>
        DataContacts _DataContacts.GetRange(int index, int count)
        {
            return new DataContacts(base.GetRange(index, count));
        }

        void _DataContacts.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _DataContacts.Reverse()
        {
            base.Reverse();
        }

        void _DataContacts.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        Int32Collection _DataContacts.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        void _DataContacts.Remove(DataContact contact)
        {
            base.Remove(contact);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// SortByMethod.Id orders by numeric Id. Every other SortBy value falls back to FullName,
        /// compared ordinally and ignoring case, so "ann lee" and "Ann Lee" compare equal.
        /// </summary>
        protected override int Compare(DataContact x, DataContact y)
        {
            switch (this.SortBy)
            {
                case SortByMethod.Id:
                    {
                        return x.Id.CompareTo(y.Id);
                    }
                default:
                    {
                        return string.Compare(x.FullName, y.FullName, StringComparison.OrdinalIgnoreCase);
                    }
            }
        }

        #endregion Protected Methods

        #region Public Methods

        public DataContact Find(int id)
        {
            return this.Find(id, FindByMethod.Id);
        }

        public DataContact Find(string fullName)
        {
            return this.Find(fullName, FindByMethod.Name);
        }

        /// <summary>
        /// The Id case converts expression with Convert.ToInt32 and ignores excludeId and
        /// ignoreCase. The Name case uses string.Compare with ignoreCase, which compares by culture
        /// rather than ordinally as Compare does, and skips the entry whose Id equals excludeId.
        /// With the default int.MinValue, no entry is skipped unless it has that Id; passing 5
        /// finds a different contact with the same name as the one with Id 5. Any other findBy, or
        /// no match, returns null.
        /// </summary>
        public override DataContact Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    {
                        return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                    }
                case FindByMethod.Name:
                    {
                        return this.FirstOrDefault(p => string.Compare(p.FullName, Convert.ToString(expression), ignoreCase) == 0 && (p.Id != excludeId));
                    }
                default:
                    {
                        return null;
                    }
            }
        }

        /// <summary>
        /// Returns an empty string, never null, when no contact has the Id.
        /// </summary>
        public string GetFullName(int id)
        {
            return this.Find(id)?.FullName ?? string.Empty;
        }

        /// <summary>
        /// When no contact matches, the lookup result passed to base.Remove is null.
        /// </summary>
        public void Remove(int id)
        {
            base.Remove(this.Find(id));
        }

        public void Remove(string fullName)
        {
            base.Remove(this.Find(fullName));
        }

        public bool Contains(int id)
        {
            return (this.Find(id) != null);
        }

        public bool Contains(string fullName)
        {
            return (this.Find(fullName) != null);
        }

        #endregion

        /// <summary>
        /// Starts with room for 10 contacts, passed to the Entities base as its capacity.
        /// </summary>
        public DataContacts() : base(10) { }

        public DataContacts(int capacity) : base(capacity) { }

        public DataContacts(IEnumerable<DataContact> contacts) : base(contacts) { }
    }
}

using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;

using System.Collections.Generic;

using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a collection of standard data checks.
    /// Provides indexing, sorting, and utility methods for working with check definitions.
    /// </summary>
    [Guid("C3C0BF60-7D44-44B6-9C00-6E408B098A59")]
    [ComDefaultInterface(typeof(_StandardChecks))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class StandardChecks : Entities<StandardChecks, StandardCheck>, _StandardChecks
    {
        #region _StandardChecks Members...

        /// <summary>
        /// The members below forward the COM-visible _StandardChecks interface to the generic base
        /// collection.
        /// </summary>
        IEnumerator _StandardChecks.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _StandardChecks.FromArray(ref StandardCheck[] checks)
        {
            base.FromArray(checks);
        }

        void _StandardChecks.AddRange(StandardChecks checks)
        {
            base.AddRange(checks);
        }

        void _StandardChecks.InsertRange(int index, StandardChecks checks)
        {
            base.InsertRange(index, checks);
        }

        StandardChecks _StandardChecks.GetRange(int index, int count)
        {
            // The base range is wrapped in a new StandardChecks so that COM callers get the typed
            // collection back.
            return new StandardChecks(GetRange(index, count));
        }

        Int32Collection _StandardChecks.GetIds()
        {
            return new Int32Collection(BaseExtensions.GetIds(this));
        }

        #endregion
        /// <summary>
        /// Compares two StandardCheck instances using the active sort method.
        /// </summary>
        /// <param name="x">First check to compare.</param>
        /// <param name="y">Second check to compare.</param>
        /// <returns>Negative if x &lt; y, zero if equal, positive if x &gt; y.</returns>
        protected override int Compare(StandardCheck x, StandardCheck y)
        {
            int result;

            switch (SortBy)
            {
                case SortByMethod.Category:
                    // The Category and Name cases compare ordinally and ignore case, so the order
                    // does not depend on the current culture.
                    result = string.Compare(x.Category, y.Category, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Identity:
                    result = x.Id.CompareTo(y.Id);
                    break;
                default:
                    // Any sort method without its own case orders by name, ignoring case by
                    // ordinal comparison.
                    result = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Searches the collection for a check with the provided identifier.
        /// </summary>
        /// <param name="id">Identifier to locate.</param>
        /// <returns>The matching StandardCheck, or null when not found.</returns>
        public StandardCheck Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <summary>
        /// Searches the collection for a check with the provided name.
        /// </summary>
        /// <param name="name">Name to locate.</param>
        /// <returns>The matching StandardCheck, or null when not found.</returns>
        public StandardCheck Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        /// <inheritdoc />
        public override StandardCheck Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Id:
                    // Only name lookups honour excludeId and ignoreCase; an Id lookup returns the
                    // first item with that Id, even when it is the excluded one.
                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));
                case FindByMethod.Name:
                    // A name match also skips the item whose Id equals excludeId, which lets a
                    // caller check a name for duplicates while ignoring the item being edited.
                    // Int32.MinValue as the default excludes nothing in practice.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);
            }

            // Any findBy value other than Id or Name falls through to here and is retried with a
            // method picked from the value itself, so a numeric expression searches by Id and
            // anything else by Name. Both retried methods return inside the switch, so this call
            // never recurses a second time.
            return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, excludeId, ignoreCase);
        }

        /// <summary>
        /// Removes the check with the provided identifier.
        /// </summary>
        /// <param name="id">Identifier of the check to remove.</param>
        public void Remove(int id)
        {
            // ReSharper disable once RedundantBaseQualifier
            base.Remove(Find(id));
        }

        /// <summary>
        /// Removes the check with the provided name.
        /// </summary>
        /// <param name="name">Name of the check to remove.</param>
        public void Remove(string name)
        {
            // ReSharper disable once RedundantBaseQualifier
            base.Remove(Find(name));
        }

        /// <summary>
        /// Determines whether a check with the specified identifier exists in the collection.
        /// </summary>
        /// <param name="id">Identifier to look for.</param>
        /// <returns>True when a matching check exists; otherwise false.</returns>
        public bool Contains(int id)
        {
            return (Find(id) != null);
        }

        /// <summary>
        /// Determines whether a check with the specified name exists in the collection.
        /// </summary>
        /// <param name="name">Name to look for.</param>
        /// <returns>True when a matching check exists; otherwise false.</returns>
        public bool Contains(string name)
        {
            return (Find(name) != null);
        }

        /// <inheritdoc />
        public StandardChecks() : base(50)
        {
        }

        /// <inheritdoc />
        public StandardChecks(Int32 capacity) : base(capacity)
        {
        }

        /// <inheritdoc />
        public StandardChecks(IEnumerable<StandardCheck> checks) : base(checks)
        {
        }

         #region Interface Members...

        /// <inheritdoc />
        StandardCheck[] _StandardChecks.ToArray()
        {
            return base.ToArray();
        }

        /// <inheritdoc />
        bool _StandardChecks.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        /// <inheritdoc />
        void _StandardChecks.RemoveRange(Int32 index, Int32 count)
        {
            base.RemoveRange(index, count);
        }

        /// <inheritdoc />
        void _StandardChecks.Reverse()
        {
            base.Reverse();
        }

        /// <inheritdoc />
        void _StandardChecks.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        /// <summary>
        /// This resolves to the public Remove overloads or the base Remove by argument type.
        /// Passing a StandardCheck selects neither the int nor the string overload.
        /// </summary>
        void _StandardChecks.Remove(StandardCheck check)
        {
            Remove(check);
        }

        #endregion
    }
}

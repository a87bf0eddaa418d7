using System;
using System.Collections;
using System.Linq;
using System.Runtime.InteropServices;
using System.Collections.Generic;

using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    /// <summary>
    /// Represents a collection of suspect action entries and provides sorting and lookup helpers.
    /// </summary>
    [Guid("92BE61A8-27F7-43FE-8C4A-112C7F298F5C")]
    [ComDefaultInterface(typeof(_SuspectActions))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    public class SuspectActions : Entities<SuspectActions, SuspectAction>, _SuspectActions
    {
        #region _SuspectActions Members...

        IEnumerator _SuspectActions.GetEnumerator()
        {
            // This calls GetEnumerator without a base qualifier, so the public enumerator is used
            // rather than this explicit member, which would otherwise call itself.
            return GetEnumerator();
        }

        void _SuspectActions.FromArray(ref SuspectAction[] actions)
        {
            base.FromArray(actions);
        }

        void _SuspectActions.AddRange(SuspectActions actions)
        {
            base.AddRange(actions);
        }

        void _SuspectActions.InsertRange(int index, SuspectActions actions)
        {
            base.InsertRange(index, actions);
        }

        SuspectActions _SuspectActions.GetRange(int index, int count)
        {
            // The result is wrapped so that COM callers get a typed SuspectActions collection.
            return new SuspectActions(base.GetRange(index, count));
        }

        Int32Collection _SuspectActions.GetIds()
        {
            return new Int32Collection(BaseExtensions.GetIds(this));
        }

        #endregion    

        /// <summary>
        /// Compares two suspect actions using the active sort method.
        /// </summary>
        /// <param name="x">First action to compare.</param>
        /// <param name="y">Second action to compare.</param>
        /// <returns>Negative if x &lt; y, zero if equal, positive if x &gt; y.</returns>
        protected override int Compare(SuspectAction x, SuspectAction y)
        {
            int result;

            switch (SortBy)
            {
                case SortByMethod.Identity:
                    result = x.Id.CompareTo(y.Id);
                    break;
                case SortByMethod.Action:
                    // This compares the enum values, which gives the order of their underlying
                    // integers.
                    result = x.Action.CompareTo(y.Action);
                    break;
                case SortByMethod.TakenBy:
                    result = string.Compare(x.TakenBy, y.TakenBy, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    // Sorting by ActionTime is the default here, unlike StandardChecks, which
                    // sorts by name by default.
                    result = x.ActionTime.CompareTo(y.ActionTime);
                    break;
            }

            return result;
        }

        /// <summary>
        /// Searches the collection for an action with the specified identifier.
        /// </summary>
        /// <param name="id">Identifier to locate.</param>
        /// <returns>The matching SuspectAction, or null when not found.</returns>
        public SuspectAction Find(int id)
        {
            return Find(id, FindByMethod.Id);
        }

        /// <inheritdoc />
        public override SuspectAction Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // The findBy, excludeId and ignoreCase arguments are ignored, so every search is by
            // Id. Convert.ToInt32 throws when the expression is not numeric.
            return (this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression)));
        }

        /// <summary>
        /// Removes an action from the collection by identifier.
        /// </summary>
        /// <param name="id">Identifier of the action to remove.</param>
        public void Remove(int id)
        {
            // ReSharper disable once RedundantBaseQualifier
            base.Remove(Find(id));
        }

        /// <summary>
        /// Determines whether an action with the specified identifier exists in the collection.
        /// </summary>
        /// <param name="id">Identifier to look for.</param>
        /// <returns>True when a matching action exists; otherwise false.</returns>
        public bool Contains(int id)
        {
            return (Find(id) != null);
        }

        /// <inheritdoc />
        public SuspectActions() : base(10)
        {
        }

        /// <inheritdoc />
        public SuspectActions(Int32 capacity) : base(capacity)
        {
        }

        /// <inheritdoc />
        public SuspectActions(IEnumerable<SuspectAction> actions) : base(actions)
        {
        }

        #region Interface Members...

        /// <inheritdoc />
        SuspectAction[] _SuspectActions.ToArray()
        {
            return base.ToArray();
        }

        /// <inheritdoc />
        bool _SuspectActions.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        /// <inheritdoc />
        void _SuspectActions.RemoveRange(Int32 index, Int32 count)
        {
            base.RemoveRange(index, count);
        }

        /// <inheritdoc />
        void _SuspectActions.Reverse()
        {
            base.Reverse();
        }

        /// <inheritdoc />
        void _SuspectActions.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        /// <summary>
        /// As in StandardChecks, this resolves to a public or base Remove by argument type, never
        /// to the int overload.
        /// </summary>
        void _SuspectActions.Remove(SuspectAction action)
        {
            Remove(action);
        }

        #endregion       
    }
}

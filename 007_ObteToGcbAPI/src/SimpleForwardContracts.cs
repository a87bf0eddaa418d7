/*
 * SimpleForwardContracts is a typed list of SimpleForwardContract keyed by Role. Sorting, Find and
 * the string indexer all match on Role. The explicit _SimpleForwardContracts members forward list
 * operations to the Entities base for COM callers, and GetRange wraps the base range in a new
 * collection of this type.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gcb.API
{
    [Serializable]
    [Guid("CD184275-FC96-4E9B-A6D5-FEE5AA20B24A")]
    [ComDefaultInterface(typeof(_SimpleForwardContracts))]
    [ClassInterface(ClassInterfaceType.None)]
    public class SimpleForwardContracts : Entities<SimpleForwardContracts, SimpleForwardContract>, _SimpleForwardContracts
    {
        IEnumerator _SimpleForwardContracts.GetEnumerator()
        {
            return Items.GetEnumerator();
        }

        void _SimpleForwardContracts.FromArray(ref SimpleForwardContract[] contracts)
        {
            base.FromArray((IEnumerable<SimpleForwardContract>)contracts);
        }

        void _SimpleForwardContracts.AddRange(SimpleForwardContracts contracts)
        {
            base.AddRange((IEnumerable<SimpleForwardContract>)contracts);
        }

        void _SimpleForwardContracts.InsertRange(int index, SimpleForwardContracts contracts)
        {
            base.InsertRange(index, (IEnumerable<SimpleForwardContract>)contracts);
        }

        SimpleForwardContracts _SimpleForwardContracts.GetRange(int index, int count)
        {
            return new SimpleForwardContracts(base.GetRange(index, count));
        }

        protected override int Compare(SimpleForwardContract x, SimpleForwardContract y)
        {
            // SortBy has no effect here. Contracts are always ordered by Role, ordinal and
            // ignoring case.
            _ = SortBy;
            return string.Compare(x.Role, y.Role, StringComparison.OrdinalIgnoreCase);
        }

        public SimpleForwardContract Find(string role)
        {
            return Find(role, FindByMethod.Name);
        }

        public override SimpleForwardContract Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            // findBy and excludeId are ignored. The first contract whose Role equals the
            // expression is returned, or null if none does. The comparison honours ignoreCase,
            // which defaults to true.
            return this.FirstOrDefault(p => string.Compare(p.Role, Convert.ToString(expression), ignoreCase) == 0);
        }

        /// <summary>
        /// Same as Find(role), so an unknown role gives null rather than an exception.
        /// </summary>
        public SimpleForwardContract this[string role] => Find(role);

        /// <summary>
        /// Starts with room for ten items.
        /// </summary>
        public SimpleForwardContracts() : base(10)
        {
        }

        public SimpleForwardContracts(int capacity) : base(capacity)
        {
        }

        public SimpleForwardContracts(IEnumerable<SimpleForwardContract> contracts) : base(contracts)
        {
        }

        SimpleForwardContract[] _SimpleForwardContracts.ToArray()
        {
            return base.ToArray();
        }

        bool _SimpleForwardContracts.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _SimpleForwardContracts.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _SimpleForwardContracts.Reverse()
        {
            Reverse();
        }

        void _SimpleForwardContracts.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        void _SimpleForwardContracts.Remove(SimpleForwardContract contract)
        {
            Remove(contract);
        }
    }
}

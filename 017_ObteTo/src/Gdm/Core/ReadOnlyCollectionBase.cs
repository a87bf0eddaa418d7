/*
 * Gives derived read-only collections the same array, range and capacity helpers, reached through
 * the wrapped list seen as a List<T>.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Core
{
    [Serializable]
    [ComVisible(false)]
    public abstract class ReadOnlyCollectionBase<T> : ReadOnlyCollection<T>
    {
        public T[] ToArray() => InnerList.ToArray();
        public IEnumerable<T> GetRange(int index, int count) => InnerList.GetRange(index, count);

        protected List<T> InnerList => (List<T>) Items;
        protected int Capacity { get => InnerList.Capacity; set => InnerList.Capacity = value; }
        
        protected virtual CollectionOption Options => CollectionOption.None;

        protected ReadOnlyCollectionBase() : base(new List<T>()) { }
        /// <summary>
        /// The given list is wrapped, not copied, so later changes to it show through, and it must
        /// be a List&lt;T&gt; for InnerList.
        /// </summary>
        protected ReadOnlyCollectionBase(IList<T> items) : base(items) { }
        /// <summary>
        /// Copies the items into a new list.
        /// </summary>
        protected ReadOnlyCollectionBase(IEnumerable<T> items) : base(new List<T>(items)) { }
        protected ReadOnlyCollectionBase(int capacity) : base(new List<T>(capacity)) { }
    }
}

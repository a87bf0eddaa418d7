/*
 * Builds an abstract, serializable collection on Collection<T> whose single-item edits go through
 * the inherited hooks under one private lock, while range, reverse, sort and array helpers act on
 * the underlying List<T>. The Options property picks the path the range methods take: with
 * Intercept set, each item passes through Add, Insert or Remove, so the per-item hooks and any
 * subclass overrides run. Otherwise one bulk List<T> call is made under the lock. Sorting uses the
 * collection itself as comparer, so overriding Compare changes the order.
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
    public abstract class CollectionBase<T> : Collection<T>, IComparer<T>
    {
        /// <summary>
        /// Guards the three item hooks and the bulk range calls.
        /// </summary>
        readonly object _SyncLock = new object();

        protected CollectionBase() { }
        protected CollectionBase(int capacity) : base(new List<T>(capacity)) { }
        /// <summary>
        /// InnerList casts the wrapped list to List&lt;T&gt;, so the range and sort members need a
        /// List&lt;T&gt; here.
        /// </summary>
        protected CollectionBase(IList<T> items) : base(items) { }
        /// <summary>
        /// Passing this as comparer routes comparisons to the virtual Compare.
        /// </summary>
        protected CollectionBase(IList<T> items, bool sort) : base(items) { if (sort) { Sort(this); } }
        protected CollectionBase(IEnumerable<T> items) : base(items.ToList()) { }
        protected CollectionBase(IEnumerable<T> items, bool sort) : base(items.ToList()) { if (sort) { Sort(this); } }

        protected override void InsertItem(int index, T item) { lock (_SyncLock) { base.InsertItem(index, item); } }
        protected override void SetItem(int index, T item) { lock (_SyncLock) { base.SetItem(index, item); } }
        protected override void RemoveItem(int index) { lock (_SyncLock) { base.RemoveItem(index); } }

        public void AddRange(IEnumerable<T> items)
        {
            if (Options.HasFlag(CollectionOption.Intercept)) { foreach (var item in items) { base.Add(item); }; return; }
            lock (_SyncLock) { InnerList.AddRange(items); }
        }

        public void InsertRange(int index, IEnumerable<T> items)
        {
            // Incrementing index keeps the source order: inserting a and b at 2 puts a at 2 and b
            // at 3.
            if (Options.HasFlag(CollectionOption.Intercept)) { foreach (var item in items) { base.Insert(index++, item); }; return; }
            lock (_SyncLock) { InnerList.InsertRange(index, items); }
        }

        public void Remove(T item) => base.Remove(item);

        public void RemoveRange(int index, int count)
        {
            // The range is copied first because each removal shifts later items; removal is by
            // value, so the first equal item goes.
            if (Options.HasFlag(CollectionOption.Intercept)) { foreach (var item in GetRange(index, count).ToArray()) { base.Remove(item); }; return; }
            lock (_SyncLock) { InnerList.RemoveRange(index, count); }
        }

        /// <summary>
        /// The snapshot lets items be this collection itself.
        /// </summary>
        public void Remove(IEnumerable<T> items) { foreach (var item in items.ToArray()) { Remove(item); } }

        /// <summary>
        /// Acts on the list directly, so SetItem overrides do not run.
        /// </summary>
        public void Reverse() => InnerList.Reverse();
        public void ReverseRange(int index, int count) => InnerList.Reverse(index, count);
        public bool Swap(int fromIndex, int toIndex) => InnerList.Swap(fromIndex, toIndex);

        public T[] ToArray() => InnerList.ToArray();
        public void FromArray(IEnumerable<T> items) { Clear(); AddRange(items); }
        public IEnumerable<T> GetRange(int index, int count) => InnerList.GetRange(index, count);

        public virtual void Sort() => Sort(this);
        public void Sort(IComparer<T> comparer) => InnerList.Sort(comparer);

        int IComparer<T>.Compare(T x, T y) => Compare(x, y);
        /// <summary>
        /// Falls back to Comparer&lt;T&gt;.Default.
        /// </summary>
        protected virtual int Compare(T x, T y) => Comparer<T>.Default.Compare(x, y);

        protected List<T> InnerList => (List<T>) Items;
        public int Capacity { get => InnerList.Capacity; set => InnerList.Capacity = value; }
        
        protected virtual CollectionOption Options => CollectionOption.None;
    }
}

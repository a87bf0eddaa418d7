/*
 * Keeps an ordered list of NotificationProperty items on the generic Entities base and exposes it
 * to COM through the _NotificationProperties interface. Each explicit interface member forwards to
 * the matching base or public method. GetRange also wraps its result in a new collection, and the
 * typed setters give distinct interface names to what are SetValue overloads in C#. Lookup by name
 * goes through Find, which the indexer, Remove and Contains all reuse. Sorting goes through
 * Compare, which picks its key from the SortBy setting on the base.
 */
using ObteTo.Gdm.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.API
{
    [Guid("EB4F73FA-2742-41FE-AE71-7D2D60BCE829")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_NotificationProperties))]
    [Serializable]
    public class NotificationProperties : Entities<NotificationProperties, NotificationProperty>, _NotificationProperties
    {
        System.Collections.IEnumerator _NotificationProperties.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _NotificationProperties.FromArray(ref NotificationProperty[] items)
        {
            this.FromArray(items);
        }

        void _NotificationProperties.AddRange(NotificationProperties items)
        {
            this.AddRange(items);
        }

        void _NotificationProperties.InsertRange(int index, NotificationProperties items)
        {
            this.InsertRange(index, items);
        }

        NotificationProperties _NotificationProperties.GetRange(int index, int count)
        {
            // The base range is wrapped in a new NotificationProperties so the COM caller receives
            // the collection type the interface declares.
            return new NotificationProperties(this.GetRange(index, count));
        }

        double _NotificationProperties.GetValueAsDouble(string name)
        {
            return this.GetValueAsDouble(name);
        }

        int _NotificationProperties.GetValueAsInteger(string name)
        {
            return this.GetValueAsInteger(name);
        }

        DateTime _NotificationProperties.GetValueAsDateTime(string name)
        {
            return this.GetValueAsDateTime(name);
        }

        bool _NotificationProperties.GetValueAsBoolean(string name)
        {
            return this.GetValueAsBoolean(name);
        }

        string _NotificationProperties.GetValue(string name, bool ignoreCase)
        {
            return this.GetValue(name, ignoreCase);
        }

        NotificationProperty _NotificationProperties.SetValue(string name, string value)
        {
            return this.SetValue(name, value);
        }

        NotificationProperty _NotificationProperties.SetValueAsDateTime(string name, DateTime value)
        {
            // The interface names differ per type, but each call lands on the SetValue overload
            // picked by the argument's static type, here DateTime.
            return this.SetValue(name, value);
        }

        NotificationProperty _NotificationProperties.SetValueAsInteger(string name, int value)
        {
            return this.SetValue(name, value);
        }

        NotificationProperty _NotificationProperties.SetValueAsDouble(string name, double value)
        {
            return this.SetValue(name, value);
        }

        NotificationProperty _NotificationProperties.SetValueAsBoolean(string name, bool value)
        {
            return this.SetValue(name, value);
        }

        NotificationProperty[] _NotificationProperties.ToArray()
        {
            return base.ToArray();
        }

        bool _NotificationProperties.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _NotificationProperties.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _NotificationProperties.Reverse()
        {
            base.Reverse();
        }

        void _NotificationProperties.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _NotificationProperties.Remove(NotificationProperty item)
        {
            base.Remove(item);
        }

        /// <summary>
        /// Orders two properties by the base SortBy setting. Id and Type compare numerically, while
        /// Value and any other setting use a case-insensitive ordinal string comparison, the latter
        /// on Name. In the default branch, names "alpha" and "Beta" give a negative result, so
        /// "alpha" sorts first, although a case-sensitive ordinal compare would put "Beta" first.
        /// </summary>
        protected override int Compare(NotificationProperty x, NotificationProperty y)
        {
            int result;
            switch (base.SortBy)
            {
                case SortByMethod.Id:
                    result = x.Id.CompareTo(y.Id);
                    break;
                case SortByMethod.EntityType:
                    // Compares the enum values, which follows their underlying numbers rather than
                    // their names.
                    result = x.Type.CompareTo(y.Type);
                    break;
                case SortByMethod.Value:
                    result = String.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
                    break;
                default:
                    result = String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }
            return result;
        }

        public override NotificationProperty Find(object expression, FindByMethod findBy, int excludeId = Int32.MinValue, bool ignoreCase = true)
        {
            return BaseExtensions.Find(this, expression, findBy, excludeId, ignoreCase);
        }

        #region properties
        /// <summary>
        /// The indexer has no setter, so items are added through the base methods or the SetValue
        /// calls.
        /// </summary>
        public NotificationProperty this[string name]
        {
            get { return this.Find(name); }
        }
        #endregion

        #region methods
        /// <summary>
        /// The property of that name, case ignored; null when there is none.
        /// </summary>
        public NotificationProperty Find(string name)
        {
            return Find(name, FindByMethod.Name);
        }

        public void Remove(string name)
        {
            Remove(Find(name));
        }

        /// <summary>
        /// Unlike Remove(string), this overload lets the caller choose case sensitivity. Both pass
        /// Int32.MinValue as excludeId, the same default that Find uses.
        /// </summary>
        public void Remove(string name, bool ignoreCase)
        {
            Remove(Find(name, FindByMethod.Name, Int32.MinValue, ignoreCase));
        }

        public bool Contains(string name)
        {
            return Find(name) != null;
        }
        #endregion

        #region constructors
        /// <summary>
        /// Hands an initial capacity of 10 to the base.
        /// </summary>
        public NotificationProperties()
            : base(10)
        {
        }

        public NotificationProperties(int capacity)
            : base(capacity)
        {
        }

        public NotificationProperties(IEnumerable<NotificationProperty> items)
            : base(items)
        {
        }

        /// <summary>
        /// Converts each read-only item through the NotificationProperty copy constructor, so Id,
        /// Name, Type and Value are taken from the source.
        /// </summary>
        public NotificationProperties(IEnumerable<IReadOnlyPropertyItem> items)
            : base(items.Select(p => new NotificationProperty(p)))
        {
        }
        #endregion
    }
}

/*
 * Keeps an ordered, COM-exposed list of name/value properties on top of the generic Entities base.
 * COM callers go through the explicit _SimpleProperties members, which pass each call to the base
 * list operations or to the instance's typed value helpers, so COM and .NET callers get the same
 * behaviour. Lookup by Id, name or value runs through the Find override, which the string indexer
 * and Find(string) reach with case-insensitive name matching. Sorting in the base uses the Compare
 * override, which picks its key from the SortBy setting.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;

namespace ObteTo.Gcb.API
{
    /// <summary>
    /// Ordered, COM-visible list of simple name/value properties; the explicit _SimpleProperties members
    /// forward COM calls to the generic base so both paths share one behaviour.
    /// </summary>
    [Serializable]
    [Guid("D1F7A3C5-82E6-4B9D-A054-3C8E6F2B9A17")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_SimpleProperties))]
    public class SimpleProperties : Entities<SimpleProperties, SimpleProperty>, _SimpleProperties
    {
        #region Methods

        IEnumerator _SimpleProperties.GetEnumerator()
        {
            // Resolves to the class's own GetEnumerator and does not recurse, because an explicit
            // interface member cannot be called through the class type; the other forwarding calls
            // here work the same way.
            return GetEnumerator();
        }

        void _SimpleProperties.FromArray(ref SimpleProperty[] parameters)
        {
            base.FromArray(parameters);
        }

        void _SimpleProperties.AddRange(SimpleProperties parameters)
        {
            base.AddRange(parameters);
        }

        void _SimpleProperties.InsertRange(int index, SimpleProperties parameters)
        {
            base.InsertRange(index, parameters);
        }

        SimpleProperties _SimpleProperties.GetRange(int index, int count)
        {
            // The base range is wrapped in a new SimpleProperties so the COM caller gets back a
            // collection that exposes this interface again.
            return new SimpleProperties(base.GetRange(index, count));
        }

        /// <summary>
        /// The ids are copied into an Int32Collection, the type the COM interface returns.
        /// </summary>
        Int32Collection _SimpleProperties.GetIds() => new Int32Collection(this.GetIds());

        void _SimpleProperties.Reverse() => base.Reverse();

        SimpleProperty[] _SimpleProperties.ToArray()
        {
            return base.ToArray();
        }

        bool _SimpleProperties.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _SimpleProperties.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _SimpleProperties.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _SimpleProperties.Remove(SimpleProperty parameter)
        {
            base.Remove(parameter);
        }

        double _SimpleProperties.GetValueAsDouble(string name)
        {
            // Typed reads and writes by name go to the instance's non-explicit helpers, so their
            // parsing and not-found behaviour are decided there, not in these members.
            return this.GetValueAsDouble(name);
        }

        int _SimpleProperties.GetValueAsInteger(string name)
        {
            return this.GetValueAsInteger(name);
        }

        DateTime _SimpleProperties.GetValueAsDateTime(string name)
        {
            return this.GetValueAsDateTime(name);
        }

        bool _SimpleProperties.GetValueAsBoolean(string name)
        {
            return this.GetValueAsBoolean(name);
        }

        string _SimpleProperties.GetValue(string name, bool ignoreCase)
        {
            return this.GetValue(name, ignoreCase);
        }

        SimpleProperty _SimpleProperties.SetValue(string name, string value)
        {
            return this.SetValue(name, value);
        }

        SimpleProperty _SimpleProperties.SetValueAsDateTime(string name, DateTime value)
        {
            return this.SetValueAsDateTime(name, value);
        }

        SimpleProperty _SimpleProperties.SetValueAsInteger(string name, int value)
        {
            return this.SetValueAsInteger(name, value);
        }

        SimpleProperty _SimpleProperties.SetValueAsDouble(string name, double value)
        {
            return this.SetValueAsDouble(name, value);
        }

        SimpleProperty _SimpleProperties.SetValueAsBoolean(string name, bool value)
        {
            return this.SetValueAsBoolean(name, value);
        }

        protected override int Compare(SimpleProperty x, SimpleProperty y)
        {
            int toReturn;

            // ByValue orders by Value; any other SortBy setting orders by Name.
            if (SortBy == SortByMethod.ByValue)
            {
                // The comparison is ordinal and ignores case: "a" and "A" give 0, and "a" against
                // "B" gives a negative result, so "a" sorts first. A null value sorts before any
                // non-null one.
                toReturn = string.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
            }
            else
            {
                toReturn = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
            }

            return toReturn;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Returns null when no property has the name. The match ignores case, so this["rate"]
        /// finds a property named "Rate".
        /// </summary>
        public SimpleProperty this[string role]
        {
            get { return Find(role); }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Starts the base list with a capacity of 30.
        /// </summary>
        public SimpleProperties()
            : base(30)
        {

        }

        public SimpleProperties(int capacity)
            : base(capacity)
        {

        }

        public SimpleProperties(IEnumerable<SimpleProperty> parameters)
            : base(parameters)
        {

        }

        #endregion

        #region Methods

        public void Reset()
        {
            // Clears each property's Value but keeps its Name, so every property can still be
            // found by name after a reset.
            this.ForEach(p => p.Reset());
        }

        public SimpleProperty Find(string name)
        {
            // Passes int.MinValue as excludeId, so only a property whose Id is int.MinValue would
            // be skipped; ignoreCase keeps its default of true.
            return Find(name, FindByMethod.Name, int.MinValue);
        }

        public override SimpleProperty Find(object expression, FindByMethod findBy,
            int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                // The Id case ignores excludeId and ignoreCase. Convert.ToInt32 runs once per item
                // checked: it turns a null expression into 0 and throws FormatException for a
                // non-numeric string.
                case FindByMethod.Id:

                    return this.FirstOrDefault(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:

                    // The name match uses culture-sensitive string.Compare with the ignoreCase
                    // flag and skips the property whose Id equals excludeId. The first match in
                    // list order wins.
                    return this.FirstOrDefault(p => string.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                case FindByMethod.Value:

                    // Works like the name case but tests Value, so when several properties share a
                    // value, the first in list order is returned.
                    return this.FirstOrDefault(p => string.Compare(p.Value, Convert.ToString(expression), ignoreCase) == 0 && p.Id != excludeId);

                default:

                    // Any other FindByMethod returns null instead of throwing.
                    return null;
            }
        }

        #endregion
    }
}

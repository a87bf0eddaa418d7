/*
 * Keeps an ordered list of ModelPropertyValue items with lookup by name, id, uri, display name or
 * value, sorting by a chosen key and tracking of changed items. Storage, sorting and most list
 * operations come from the Entities base class. This class supplies the Compare used for sorting,
 * extends Find with Uri and DisplayName matches, and adds name-based helpers. The explicit
 * _ModelPropertyValues members expose the same operations to COM callers, forwarding to the base
 * class or the public methods and wrapping lists in ModelPropertyValues, Int32Collection or
 * StringCollection where a COM type is needed.
 */
using System;

namespace ObteTo.Gdm.API
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.InteropServices;

    using ObteTo.Gdm.Base;
    using ObteTo.Gdm.Core;

    [Guid("73BB795F-2F70-46d4-A341-C384661AAEEA")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_ModelPropertyValues))]
    [Serializable]
    public class ModelPropertyValues :
        Entities<ModelPropertyValues, ModelPropertyValue>,
        _ModelPropertyValues
    {
        #region COM Helpers

        IEnumerator
        _ModelPropertyValues.GetEnumerator()
        {
            return base.GetEnumerator();
        }

        void _ModelPropertyValues.FromArray(ref ModelPropertyValue[] values)
        {
            base.FromArray(values);
        }

        void _ModelPropertyValues.AddRange(ModelPropertyValues values)
        {
            base.AddRange(values);
        }

        void _ModelPropertyValues.InsertRange(int index, ModelPropertyValues values)
        {
            base.InsertRange(index, values);
        }

        ModelPropertyValues _ModelPropertyValues.GetRange(int index, int count)
        {
            // The base range is wrapped in a new ModelPropertyValues so that COM callers receive
            // this collection type.
            return new ModelPropertyValues(base.GetRange(index, count));
        }

        Int32Collection _ModelPropertyValues.GetIds()
        {
            return new Int32Collection(this.GetIds());
        }

        StringCollection _ModelPropertyValues.GetUris()
        {
            return new StringCollection(this.GetUris());
        }

        Double _ModelPropertyValues.GetValueAsDouble(String name)
        {
            return this.GetValueAsDouble(name);
        }

        Int32 _ModelPropertyValues.GetValueAsInteger(String name)
        {
            return this.GetValueAsInteger(name);
        }

        DateTime _ModelPropertyValues.GetValueAsDateTime(String name)
        {
            return this.GetValueAsDateTime(name);
        }

        Boolean _ModelPropertyValues.GetValueAsBoolean(String name)
        {
            return this.GetValueAsBoolean(name);
        }

        String _ModelPropertyValues.GetValue(String name, Boolean ignoreCase)
        {
            return this.GetValue(name, ignoreCase);
        }

        ModelPropertyValue _ModelPropertyValues.SetValue(String name, String value)
        {
            return this.SetValue(name, value);
        }

        ModelPropertyValue _ModelPropertyValues.SetValueAsDateTime(String name, DateTime value)
        {
            // Each typed COM setter forwards to the SetValue overload that matches its value's
            // type.
            return this.SetValue(name, value);
        }

        ModelPropertyValue _ModelPropertyValues.SetValueAsInteger(String name, Int32 value)
        {
            return this.SetValue(name, value);
        }

        ModelPropertyValue _ModelPropertyValues.SetValueAsDouble(String name, Double value)
        {
            return this.SetValue(name, value);
        }

        ModelPropertyValue _ModelPropertyValues.SetValueAsBoolean(String name, Boolean value)
        {
            return this.SetValue(name, value);
        }

        #endregion

        protected override Int32
        Compare(ModelPropertyValue x, ModelPropertyValue y)
        {
            // The sort key comes from SortBy: Id and Type compare numbers, while Value and
            // DisplayName compare text ordinally and ignore case.
            switch (SortBy)
            {
                case SortByMethod.Id:
                    return x.Id.CompareTo(y.Id);

                case SortByMethod.Type:
                    return x.TypeId.CompareTo(y.TypeId);

                case SortByMethod.Value:
                    return String.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);

                case SortByMethod.DisplayName:
                    return String.Compare(x.DisplayName, y.DisplayName, StringComparison.OrdinalIgnoreCase);
            }

            // Any other SortBy value sorts by Name in the same ordinal, case-ignoring way.
            return String.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
        }
        
        public override ModelPropertyValue
        Find(
            Object expression,
            FindByMethod findBy,
            Int32 excludeId = Int32.MinValue,
            Boolean ignoreCase = true)
        {
            // Only Uri and DisplayName are matched here. Each returns the first item whose text
            // equals expression and whose Id differs from excludeId, so a caller can look for a
            // match while skipping one item. With the default excludeId of Int32.MinValue, only an
            // item with that Id is skipped.
            switch (findBy)
            {
                case FindByMethod.Uri:
                    return this.FirstOrDefault(p =>
                               (String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));

                case FindByMethod.DisplayName:
                    return this.FirstOrDefault(p =>
                               (String.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0) && (p.Id != excludeId));
            }

            // Every other FindByMethod value is handled by BaseExtensions.Find.
            return BaseExtensions.Find(this, expression, findBy, excludeId, ignoreCase);
        }

        public IEnumerable<ModelPropertyValue>
        GetValues(
            Object expression,
            FindByMethod findBy,
            Boolean ignoreCase = true)
        {
            // Returns a lazy query: expression is converted again for each item while the result
            // is enumerated, and later changes to the list show up in it.
            switch (findBy)
            {
                case FindByMethod.Id:
                    return this.Where(p => p.Id == Convert.ToInt32(expression));

                case FindByMethod.Name:
                    return this.Where(p => String.Compare(p.Name, Convert.ToString(expression), ignoreCase) == 0);

                case FindByMethod.DisplayName:
                    return this.Where(p => String.Compare(p.DisplayName, Convert.ToString(expression), ignoreCase) == 0);

                case FindByMethod.Value:
                    return this.Where(p => String.Compare(p.Value, Convert.ToString(expression), ignoreCase) == 0);

                case FindByMethod.Uri:
                    return this.Where(p => String.Compare(p.Uri, Convert.ToString(expression), ignoreCase) == 0);
            }
            // Any other method picks Id when expression is numeric and Name otherwise, so 12 finds
            // by Id 12 while "Width" finds by Name; the second call always lands on one of the
            // cases above.
            return GetValues(expression, Information.IsNumeric(expression) ? FindByMethod.Id : FindByMethod.Name, ignoreCase);
        }

        public void
        SetChanged(Boolean state)
        {
            this.ForEach(p => p.Changed = state);
        }

        public Boolean
        HasChanged()
        {
            // Asks whether any item has Changed set.
            return this.Contains(p => p.Changed);
        }

        public IEnumerable<ModelPropertyValue>
        GetChangedValues()
        {
            // Lazy, so items flagged after this call still appear when the result is enumerated.
            return this.Where(p => p.Changed);
        }

        public Int32
        IndexOf(String name)
        {
            // Name lookup ignores case by default.
            return IndexOf(name, true);
        }

        public Int32
        IndexOf(String name, Boolean ignoreCase)
        {
            return this.IndexOf(p => String.Compare(name, p.Name, ignoreCase) == 0);
        }

        public virtual void
        ResetIds()
        {
            // Clears only each item's own Id, through ModelPropertyValue.ResetIds.
            this.ForEach(p => p.ResetIds());
        }

        /// <summary>
        /// The name indexer hands the name to Find, so it follows Find's lookup rules.
        /// </summary>
        public ModelPropertyValue this[String name] => this.Find(name);

        public new void
        Remove(Int32 id)
        {
            // Finds the item first and then passes it to the base Remove; the new keyword hides
            // the base members of the same name.
            base.Remove(this.Find(id));
        }

        public new void
        Remove(String name)
        {
            base.Remove(this.Find(name));
        }

        public Boolean
        Contains(Int32 id)
        {
            // Membership by Id or by name means Find returned a non-null item.
            return (this.Find(id) != null);
        }

        public Boolean
        Contains(String name)
        {
            return (this.Find(name) != null);
        }

        public Boolean
        ContainsValue(String value, Boolean ignoreCase = true)
        {
            // Matches on the raw value text with the same culture-aware Compare that Find uses.
            return (this.FirstOrDefault(p => String.Compare(p.Value, value, ignoreCase) == 0) != null);
        }

        public
        ModelPropertyValues()
            : base(30)
        {
        }

        public
        ModelPropertyValues(Int32 capacity)
            : base(capacity)
        {
        }

        public
        ModelPropertyValues(IEnumerable<ModelPropertyValue> values)
            : base(values)
        {
        }

        #region COM Helpers

        ModelPropertyValue[]
        _ModelPropertyValues.ToArray()
        {
            return base.ToArray();
        }

        Boolean
        _ModelPropertyValues.Swap(Int32 fromIndex, Int32 toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void
        _ModelPropertyValues.RemoveRange(Int32 index, Int32 count)
        {
            base.RemoveRange(index, count);
        }

        void
        _ModelPropertyValues.Reverse()
        {
            base.Reverse();
        }

        void
        _ModelPropertyValues.ReverseRange(Int32 index, Int32 count)
        {
            base.ReverseRange(index, count);
        }

        void
        _ModelPropertyValues.Remove(ModelPropertyValue value)
        {
            base.Remove(value);
        }

        #endregion
    }
}

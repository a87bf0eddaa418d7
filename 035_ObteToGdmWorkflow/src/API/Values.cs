/*
 * Holds a workflow's typed values as a COM-visible, XML-serializable collection built on the
 * generic entity base. Lookups match by type name, by kind or by text value, and the By-method
 * Find picks the type or kind match on its own when no mode is given. Typed conversions copy the
 * matching entries into new wrapper objects, and the explicit interface members forward COM calls
 * to the base collection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
using ObteTo.Gdm.Base;
using ObteTo.Gdm.Core;
using ObteTo.Gdm.Workflow.JbpmXml;

namespace ObteTo.Gdm.Workflow.API
{
    [Serializable]
    [Guid("85EAA467-F1CF-4EE7-978B-24F29E835122")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_Values))]
    [XmlType(Namespace = "java:com.lorvidex.workflow")]
    public class Values : Entities<Values, Value>, _Values
    {
        /// <summary>
        /// Enumerates through the Collection&lt;Value&gt; view, so COM clients walk the same order
        /// as the list.
        /// </summary>
        IEnumerator _Values.GetEnumerator()
        {
            return ((Collection<Value>)this).GetEnumerator();
        }

        /// <summary>
        /// The array is passed by reference for the COM signature, but only its contents are copied
        /// in and the caller's reference is left as it is.
        /// </summary>
        void _Values.FromArray(ref Value[] values)
        {
            base.FromArray(values);
        }

        void _Values.AddRange(Values values)
        {
            base.AddRange(values);
        }

        void _Values.InsertRange(int index, Values values)
        {
            base.InsertRange(index, values);
        }

        /// <summary>
        /// The base range is wrapped in a new Values, so COM callers get the collection type and
        /// not a bare list.
        /// </summary>
        Values _Values.GetRange(int index, int count)
        {
            return new Values(base.GetRange(index, count));
        }

        /// <summary>
        /// Sorts by the kind's name as text in ordinal order, not by its numeric value; for
        /// example, Boolean comes before Byte because 'o' sorts before 'y'.
        /// </summary>
        protected override int Compare(Value x, Value y)
        {
            _ = base.SortBy;
            return string.Compare(x.Kind.ToString(), y.Kind.ToString(), System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Keeps only entries with a value and the String kind, so null-valued entries and other
        /// kinds are dropped; the sibling methods below apply the same filter for their own kinds.
        /// </summary>
        public List<StringValue> ToStringValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.String).Select(v => new StringValue(v.StringValue)).ToList();
        }

        public List<IntegerValue> ToIntegerValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Int).Select(v => new IntegerValue(v.IntegerValue)).ToList();
        }

        public List<LongValue> ToLongValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Long).Select(v => new LongValue(v.LongValue)).ToList();
        }

        public List<BoolValue> ToBooleanValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Boolean).Select(v => new BoolValue(v.BooleanValue)).ToList();
        }

        public List<DateValue> ToDateValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Date).Select(v => new DateValue(v.DateValue)).ToList();
        }

        public List<ShortValue> ToShortValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Short).Select(v => new ShortValue(v.ShortValue)).ToList();
        }

        public List<ByteValue> ToByteValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Byte).Select(v => new ByteValue(v.ByteValue)).ToList();
        }

        public List<FloatValue> ToFloatValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Float).Select(v => new FloatValue(v.FloatValue)).ToList();
        }

        public List<DoubleValue> ToDoubleValues()
        {
            return this.Where(v => v.HasValue && v.Kind == ValueKind.Double).Select(v => new DoubleValue(v.DoubleValue)).ToList();
        }

        /// <summary>
        /// Selects on a non-null map key rather than on kind, and each match is wrapped whole in a
        /// new MapEntry.
        /// </summary>
        public List<MapEntry> ToMapEntries()
        {
            return this.Where(v => v.MapEntryKey != null).Select(v => new MapEntry(v)).ToList();
        }

        /// <summary>
        /// Returns the first entry of that kind in collection order, or null when none exists.
        /// </summary>
        public new Value Find(ValueKind kind)
        {
            return this.FirstOrDefault(p => p.Kind == kind);
        }

        public Value Find(string type)
        {
            return Find(type, FindByMethod.Type);
        }

        public override Value Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            switch (findBy)
            {
                case FindByMethod.Type:
                    // The expression must be a string here, or the cast throws; the Kind case converts
                    // it, so a number or a numeric string also works there. The first match in
                    // collection order wins.
                    return this.FirstOrDefault(p => string.Compare(p.Type, (string)expression, ignoreCase) == 0);
                case FindByMethod.Code: // the value kind (Base has no Kind member)
                    return this.FirstOrDefault(p => p.Kind == (ValueKind)Convert.ToInt32(expression));
                // Compares the text form of each scalar value with the expression, which must be a
                // string; for example, an Int value 5 matches "5".
                case FindByMethod.Value:
                    foreach (var v in this)
                    {
                        switch (v.Kind)
                        {
                            case ValueKind.String:
                            case ValueKind.Int:
                            case ValueKind.Long:
                            case ValueKind.Boolean:
                            case ValueKind.Date:
                            case ValueKind.Short:
                            case ValueKind.Byte:
                            case ValueKind.Float:
                            case ValueKind.Double:
                                if (string.Compare(v.ToString(), (string)expression, ignoreCase) == 0)
                                    return v;
                                continue;
                            // Kinds outside the scalar list are never compared here, so they
                            // cannot be found by value.
                            default:
                                continue;
                        }
                    }

                    return null;
                // Falls back by looking at the expression: 7 or "7" is numeric and searches by
                // kind code, while "Amount" searches by type. The nested call always gets Code or
                // Type, so it goes only one level deep.
                default:
                    return Find(expression, Information.IsNumeric(expression) ? FindByMethod.Code : FindByMethod.Type, excludeId, ignoreCase);
            }
        }

        /// <summary>
        /// Looks the entry up first, so only the first entry of that kind is removed.
        /// </summary>
        public new void Remove(ValueKind kind)
        {
            Remove(Find(kind));
        }

        public void Remove(string type)
        {
            Remove(Find(type));
        }

        /// <summary>
        /// True when at least one entry has this kind.
        /// </summary>
        public bool Contains(ValueKind kind)
        {
            return (Find(kind) != null);
        }

        public new bool Contains(string type)
        {
            return (Find(type) != null);
        }

        /// <summary>
        /// Each map entry becomes its own Value, in list order.
        /// </summary>
        internal Values(List<MapEntry> entries) :
            base(entries.Select(p => new Value(p)))
        {
        }

        internal Values(List<StringValue> values) :
            base(values.Select(p => new Value(p.Value)))
        {
        }

        /// <summary>
        /// Starts with room for 30 entries.
        /// </summary>
        public Values() :
            base(30)
        {
        }

        public Values(int capacity) :
            base(capacity)
        {
        }

        public Values(IEnumerable<Value> values) :
            base(values)
        {
        }

        Value[] _Values.ToArray()
        {
            return base.ToArray();
        }

        bool _Values.Swap(int fromIndex, int toIndex)
        {
            return base.Swap(fromIndex, toIndex);
        }

        void _Values.RemoveRange(int index, int count)
        {
            base.RemoveRange(index, count);
        }

        void _Values.Reverse()
        {
            base.Reverse();
        }

        void _Values.ReverseRange(int index, int count)
        {
            base.ReverseRange(index, count);
        }

        void _Values.Remove(Value value)
        {
            base.Remove(value);
        }

        /// <summary>
        /// Reads and writes the base collection's capacity directly.
        /// </summary>
        int _Values.Capacity { get => base.Capacity; set => base.Capacity = value; }
    }
}

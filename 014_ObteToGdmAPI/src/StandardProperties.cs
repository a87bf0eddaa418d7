using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.API
{
    #region IStandardProperties

    /// <summary>Interface name <b>_StandardProperties</b>. Extends <see cref="IEntities{StandardProperty}"/>, <see cref="IReadOnlyEntities{StandardProperty}"/>, <see cref="ICloneable{StandardProperties}"/>, <see cref="ICopyable{StandardProperties}"/>, and adds custom methods and properties of class <see cref="StandardProperties"/>.</summary>
    /// <remarks>You should view the documentation for the interfaces that this interface extends.</remarks>
    [Guid("FD5F050A-2FED-4A4D-B5B3-A38B43E24142")]
    [CLSCompliant(false)]
    public interface _StandardProperties : System.Collections.IEnumerable
    {
        /// <summary>
        /// Redeclared with new so the COM dual interface exposes a non-generic enumerator of its
        /// own, not only the one inherited through IEnumerable.
        /// </summary>
        new System.Collections.IEnumerator GetEnumerator();

        /// <summary>
        /// Takes the array by ref because COM clients pass SAFEARRAYs by reference; the
        /// implementation only reads it and hands it to the class method.
        /// </summary>
        void FromArray(ref StandardProperty[] items);

        StandardProperty[] ToArray();

        void AddRange(StandardProperties items);

        void InsertRange(int index, StandardProperties items);

        bool Swap(int fromIndex, int toIndex);

        void RemoveRange(int index, int count);

        void Reverse();

        void ReverseRange(int index, int count);

        StandardProperties GetRange(int index, int count);

        double GetValueAsDouble(string name);

        int GetValueAsInteger(string name);

        DateTime GetValueAsDateTime(string name);

        bool GetValueAsBoolean(string name);

        string GetValue(string name, bool ignoreCase);

        StandardProperty SetValue(string name, string value);

        StandardProperty SetValueAsDateTime(string name, DateTime value);

        StandardProperty SetValueAsInteger(string name, int value);

        StandardProperty SetValueAsDouble(string name, double value);

        StandardProperty SetValueAsBoolean(string name, bool value);

        new void Remove(StandardProperty item);
    }

    #endregion

    /// <summary>Class name <b>StandardProperties</b>. Inherits from <see cref="Entities{StandardProperties, StandardProperty}"/>. Used to implement <see cref="_StandardProperties"/>.</summary>
    [Guid("C9E43B8A-9DE3-4247-BCCA-2B4AC58436CD")]
    [ClassInterface(ClassInterfaceType.None)]
    [ComDefaultInterface(typeof(_StandardProperties))]
    [Serializable]
    public class StandardProperties : Entities<StandardProperties, StandardProperty>, _StandardProperties
    {
        /// <summary>
        /// The explicit members below forward COM calls to the public class members of the same
        /// name, so behaviour lives in one place and the COM surface only adapts signatures.
        /// </summary>
        System.Collections.IEnumerator _StandardProperties.GetEnumerator()
        {
            return GetEnumerator();
        }

        void _StandardProperties.FromArray(ref StandardProperty[] items)
        {
            FromArray(items);
        }

        StandardProperty[] _StandardProperties.ToArray()
        {
            return ToArray();
        }

        bool _StandardProperties.Swap(int fromIndex, int toIndex)
        {
            return Swap(fromIndex, toIndex);
        }

        void _StandardProperties.AddRange(StandardProperties items)
        {
            AddRange(items);
        }

        void _StandardProperties.InsertRange(int index, StandardProperties items)
        {
            InsertRange(index, items);
        }

        void _StandardProperties.RemoveRange(int index, int count)
        {
            RemoveRange(index, count);
        }

        void _StandardProperties.Reverse()
        {
            Reverse();
        }

        void _StandardProperties.ReverseRange(int index, int count)
        {
            ReverseRange(index, count);
        }

        StandardProperties _StandardProperties.GetRange(int index, int count)
        {
            // GetRange on the base returns a plain range, so it is wrapped in a new
            // StandardProperties to match the COM return type; the result is a separate
            // collection.
            return new StandardProperties(GetRange(index, count));
        }

        double _StandardProperties.GetValueAsDouble(string name)
        {
            return this.GetValueAsDouble(name);
        }

        int _StandardProperties.GetValueAsInteger(string name)
        {
            return this.GetValueAsInteger(name);
        }

        DateTime _StandardProperties.GetValueAsDateTime(string name)
        {
            return this.GetValueAsDateTime(name);
        }

        bool _StandardProperties.GetValueAsBoolean(string name)
        {
            return this.GetValueAsBoolean(name);
        }

        string _StandardProperties.GetValue(string name, bool ignoreCase)
        {
            return this.GetValue(name, ignoreCase);
        }

        StandardProperty _StandardProperties.SetValue(string name, string value)
        {
            return this.SetValue(name, value);
        }

        StandardProperty _StandardProperties.SetValueAsDateTime(string name, DateTime value)
        {
            // The four typed setters all route to the SetValue overload picked by the argument's
            // static type, so each value is stored as text by that overload.
            return this.SetValue(name, value);
        }

        StandardProperty _StandardProperties.SetValueAsInteger(string name, int value)
        {
            return this.SetValue(name, value);
        }

        StandardProperty _StandardProperties.SetValueAsDouble(string name, double value)
        {
            return this.SetValue(name, value);
        }

        StandardProperty _StandardProperties.SetValueAsBoolean(string name, bool value)
        {
            return this.SetValue(name, value);
        }

        void _StandardProperties.Remove(StandardProperty item)
        {
            // Calls base.Remove directly so that this explicit member cannot resolve back to
            // itself or to the int and string overloads of Remove.
            base.Remove(item);
        }

        /// <summary>Compares the specified properties with each other, according to the <see cref="CollectionBase{T}.SortBy"/> method.</summary>
        protected override int Compare(StandardProperty x, StandardProperty y)
        {
            int retValue;

            // Any SortBy not listed, including the default name sort, falls through to a
            // case-insensitive ordinal compare of Name.
            switch (SortBy)
            {
                case SortByMethod.Value:
                    // Values are compared as text, so numbers sort lexically: "10" comes before
                    // "9".
                    retValue = string.Compare(x.Value, y.Value, StringComparison.OrdinalIgnoreCase);
                    break;
                case SortByMethod.Id:
                    // Id and Type compare numerically; Type compares by the underlying enum value,
                    // so the order follows TypeId.
                    retValue = x.Id.CompareTo(y.Id);
                    break;
                case SortByMethod.Type:
                    retValue = x.Type.CompareTo(y.Type);
                    break;
                default:
                    retValue = string.Compare(x.Name, y.Name, StringComparison.OrdinalIgnoreCase);
                    break;
            }

            return retValue;
        }

        /// <summary>Finds the property using the specified value.</summary>
        /// <param name="expression">The value to find. <see cref="string"/> objects are handled as case insensitive.</param>
        /// <param name="findBy">The search method.</param>
        /// <param name="excludeId">The unique identifier of the property to exclude from the search. Pass a value greater or equal than <c>-2</c> to enable.</param>
        /// <param name="ignoreCase">Determines whether lookup will be case insensitive or not.</param>
        /// <exception cref="NotSupportedException">The type of the <paramref name="expression"/> parameter is not suitable with the search method.</exception>
        public override StandardProperty Find(object expression, FindByMethod findBy, int excludeId = int.MinValue, bool ignoreCase = true)
        {
            // Lookup is delegated to the shared helper; the int.MinValue default for excludeId is
            // what leaves exclusion switched off.
            return BaseExtensions.Find<StandardProperty>(this, expression, findBy, excludeId, ignoreCase);
        }

        /// <summary>Appends the specified property items to the current collection.</summary>
        public void FromPropertyItems(PropertyItems items)
        {
            // Appends rather than replaces, because FromArray adds to whatever the collection
            // already holds.
            FromArray(items.ToStandardProperties());
        }

        /// <summary>Creates a new bag contains the converted <see cref="PropertyItem"/> objects.</summary>
        public PropertyItems ToPropertyItems()
        {
            // Each item is converted into a new PropertyItem, so later edits to the returned bag
            // do not touch this collection's entries by reference.
            return new PropertyItems(this.Select(p => new PropertyItem(p)));
        }

        /// <summary>Gets the first property whose name is specified value. If the extueced property not found this property will return a <b>Nothing</b> value.</summary>
        /// <param name="name">The name of property to find. The comparison will be case insensitive.</param>
        public StandardProperty this[string name]
        {
            // Returns the first match only; when names repeat, later entries with the same name
            // are reachable only by index or id.
            get { return this.Find(name); }
        }

        /// <summary>Removes the specified property to the current collection.</summary>
        /// <param name="id">The unique identifier of the property to remove the current collection.</param>
        public void Remove(int id)
        {
            // When no property has this id, Find yields null and that null is passed on to Remove.
            Remove(this.Find(id));
        }
        /// <summary>Removes the specified property to the current collection.</summary>
        /// <param name="name">The name of the property to remove the current collection.</param>
        public void Remove(string name)
        {
            Remove(this.Find(name));
        }

        /// <summary>Removes the specified property to the current collection.</summary>
        /// <param name="name">The name of the property to remove the current collection.</param>
        /// <param name="ignoreCase">Determines whether lookup will be case insensitive or not.</param>
        public void Remove(string name, bool ignoreCase)
        {
            // Passes int.MinValue so no id is excluded, matching the default used by the other
            // Find calls.
            Remove(Find(name, FindByMethod.Name, int.MinValue, ignoreCase));
        }

        /// <summary>Determines whether the collection contains a specific property.</summary>
        /// <param name="id">The unique identifier of property to locate in the collection.</param>
        public bool Contains(int id)
        {
            // Contains is true exactly when Find returns a non-null item, so it matches by id, not
            // by reference.
            return this.Find(id) != null;
        }

        /// <summary>Determines whether the collection contains a specific property.</summary>
        /// <param name="name">The name of property to locate in the collection.</param>
        public bool Contains(string name)
        {
            return this.Find(name) != null;
        }

        #region Constructors

        /// <overloads>Initializes an empty <b>StandardProperties</b> instance.</overloads>
        public StandardProperties() : base(30) { }

        /// <param name="capacity">The initial size of the internal array.</param>
        public StandardProperties(int capacity) : base(capacity) { }

        /// <param name="items">The collection whose elements are copied to the new collection; this value can be null.</param>
        public StandardProperties(IEnumerable<StandardProperty> items) : base(items) { }

        /// <param name="items">The collection whose elements are copied to the new collection; this value can be null.</param>
        public StandardProperties(IEnumerable<IReadOnlyPropertyItem> items) : base(items.Select(p => new StandardProperty(p))) { }

        #endregion
    }
}

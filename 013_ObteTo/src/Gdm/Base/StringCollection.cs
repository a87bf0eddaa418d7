using System;
using System.Linq;
using System.Data;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.Collections;
using System.Collections.Generic;

using System.Runtime.InteropServices;

using ObteTo.Gdm.Core;
using ObteTo.Gdm.Base;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// A strongly typed collection of <see cref="String"/> objects
    /// </summary>
    [Guid("8BCC56F6-C3BA-4e2b-B45D-B3A5F21FC75A")]
    [ComDefaultInterface(typeof(_StringCollection))]
    [ClassInterface(ClassInterfaceType.None)]
    [Serializable]
    [DataContract]
    public partial class StringCollection
        : CollectionBase<String>, _StringCollection
        , IDataView, ICloneable<StringCollection>
    {
        /// <summary>
        /// Gets the enumerator object for enumerating through objects in this collection.
        /// </summary>
        /// <returns>Thr inumerator object for enumeration.</returns>
        IEnumerator _StringCollection.GetEnumerator()
        {
            // This explicit member exposes the collection's generic enumerator through the COM
            // interface as a non-generic one.
            return GetEnumerator();
        }

        /// <summary>
        /// Adds a range of elements at the end of this list.
        /// </summary>
        /// <param name="values">The values.</param>
        void _StringCollection.AddRange(ref String[] values)
        {
            // The ref array parameter exists only for the COM signature; the array itself is not
            // replaced.
            AddRange(values);
        }

        /// <summary>
        /// Inserts a range of elements into this list, starting at the zero-based index.
        /// </summary>
        /// <param name="index">The zero-based starting index.</param>
        /// <param name="values">The values.</param>
        /// <exception cref="ArgumentOutOfRangeException">Thrown if <paramref name="index" /> is greater
        /// than <see cref="Collection&lt;T&gt;.Count" />.</exception>
        void _StringCollection.InsertRange(int index, ref String[] values)
        {
            InsertRange(index, values);
        }

        /// <summary>
        /// Retrieves a contiguous range of elements in the current list.
        /// </summary>
        /// <param name="index">The zero-based starting index of the range of elements to retrieve.</param>
        /// <param name="count">The number of the elements to retrieve.</param>
        /// <returns>List containing the requested elements.</returns>
        StringCollection _StringCollection.GetRange(int index, int count)
        {
            // The range is wrapped in a new collection, so changes to the result do not affect
            // this list.
            return new StringCollection(GetRange(index, count));
        }

        /// <summary>
        /// Determines whether the collection has the specified object elements at the same relative locations.
        /// </summary>
        /// <param name="values">A collection of the same type as this one that contains elements to test.</param>
        /// <returns><see langword="true"/> if the collection has the new string values at the same relative positions.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="values" /> is null.</exception>
        Boolean _StringCollection.SequenceEquals(StringCollection values)
        {
            return this.SequenceEquals(values);
        }

        /// <summary>
        /// Returns the content of this list as a new <see cref="DataTable"/>.
        /// </summary>
        /// <returns>The content of this list as a new <see cref="DataTable"/>.</returns>
        public DataTable ToDataTable()
        {
            // The minimum capacity is set to the item count so that rows are not reallocated while
            // they are being added.
            var tbl = new DataTable()
                          {
                              TableName = "StringCollection",
                              MinimumCapacity = this.Count
                          };
            // A single column named "Value" is created; each string in the list becomes one row in
            // order, and a null string becomes a DBNull cell.
            tbl.Columns.Add(new DataColumn("Value", typeof(String)));

            foreach (var entry in this)
            {
                tbl.Rows.Add(entry);
            }

            return tbl;
        }


        /// <summary>
        /// Returns this list as a new <see cref="DataSet"/> containing a single <see cref="DataTable"/>.
        /// </summary>
        /// <returns>This list as a new <see cref="DataSet"/> containing a single <see cref="DataTable"/>.</returns>
        public DataSet ToDataSet()
        {
            return ToDataTable().AsDataSet();
        }

        #region Methods


        /// <summary>
        /// Returns a read-only wrapper to current object.
        /// </summary>
        /// <returns>Read-only wrapper to current state.</returns>
        public ReadOnlyStringCollection AsReadOnly()
        {
            // The wrapper is built on the inner list, so later changes to this collection show
            // through it.
            return new ReadOnlyStringCollection(this.InnerList);
        }

        #endregion

        #region IXmlConvertible Members

        /// <summary>
        /// Converts current object to its XML representation.
        /// </summary>
        /// <returns>
        /// XML representation of current object.
        /// </returns>
        public virtual String ToXml()
        {
            // XML goes through the collection type itself, while JSON below uses a plain string
            // array.
            return BaseGlobals.ConvertToXml<StringCollection>(this);
        }

        /// <summary>
        /// Converts XML representation to current object.
        /// </summary>
        /// <param name="xml">The XML representation of object.</param>
        public virtual void FromXml(String xml)
        {
            // FromArray replaces the current content with the parsed items.
            this.FromArray(BaseGlobals.ConvertFromXml<StringCollection>(xml));
        }

        /// <summary>
        /// Converts current object to its JSON representation.
        /// </summary>
        /// <returns>
        /// JSON representation of current object.
        /// </returns>
        public virtual String ToJson()
        {
            // There is a problem to deserilalize IEnumerable<string> interfaces
            return BaseGlobals.ConvertToJson(this.ToArray());
        }

        /// <summary>
        /// Converts JSON representation to current state.
        /// </summary>
        /// <param name="json">JSON representation of current state.</param>
        public virtual void FromJson(String json)
        {
            // There is a problem to deserilalize IEnumerable<string> interfaces
            this.FromArray(BaseGlobals.ConvertFromJson<string[]>(json));
        }
        #endregion

        #region IStringCollection Members


        /// <summary>
        /// Returns a String that represents the current object.
        /// </summary>
        /// <param name="delimiter">String delimiter.</param>
        /// <returns>Returns a string that represents current state.</returns>
        public string ToString(string delimiter)
        {
            return ToText(delimiter);
        }


        /// <summary>
        /// Returns text representation of the collection.
        /// </summary>
        /// <param name="delimiter">The delimiter.</param>
        /// <returns>System.String.</returns>
        public String ToText(String delimiter)
        {
            // Null items become empty strings in the joined text.
            var text = String.Join(delimiter, this);
            // Doubled delimiters are collapsed one pass at a time, so an empty item between two
            // others disappears. For example, "a", "", "b" with "," gives "a,,b", which becomes
            // "a,b". Because of this, the text does not always split back into the same list.
            return String.IsNullOrEmpty(delimiter) ? text : text.Replace(delimiter + delimiter, delimiter);
        }

        /// <summary>
        /// Loads collection from specified text. 
        /// If the text is already formatted according to a composite format string, 
        /// use the <see cref="string.Split(char[], StringSplitOptions)">String.Split(new string[] {delimiter}, options)</see> instead.
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="delimiter">The delimiter.</param>
        /// <param name="options">Indicates whether to omit empty strings or not.</param>
        public void FromText(String text, String delimiter = " ", SplitOptions options = SplitOptions.None)
        {
            // The SplitOptions value is cast straight to System.StringSplitOptions, so its members
            // must keep the same numbers.
            FromText(text, new string[] { delimiter }, options);
        }

        /// <summary>
        /// Loads collection from specified text. 
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="options">Indicates whether to omit empty strings or not.</param>
        /// <param name="delimiters">The delimiter.</param>
        public void FromText(String text, String[] delimiters, SplitOptions options = SplitOptions.None)
        {
            // Null text loads an empty collection instead of throwing an exception.
            this.FromArray(text?.Split(delimiters, (System.StringSplitOptions)options)
                   ?? new String[0]);
        }

        /// <summary>
        /// Loads the values from specified array
        /// </summary>
        /// <param name="values">The values.</param>
        void _StringCollection.FromArray(ref String[] values)
        {
            this.FromArray(values);
        }

        /// <summary>
        /// Loads the values from specified sequence
        /// </summary>
        /// <param name="values">The values.</param>
        public void FromArray(IEnumerable<DateTime> values)
        {
            // Uses Convert.ToString with the current culture, unlike PropertyItem, which uses the
            // default data culture.
            this.FromArray(Array.ConvertAll<DateTime, String>(values.AsArray(), Convert.ToString));
        }

        /// <summary>
        /// Loads the values from specified sequence
        /// </summary>
        /// <param name="values">The values.</param>
        public void FromArray(IEnumerable<double> values)
        {
            this.FromArray(Array.ConvertAll<double, String>(values.AsArray(), Convert.ToString));
        }

        /// <summary>
        /// Loads the values from specified sequence
        /// </summary>
        /// <param name="values">The values.</param>
        public void FromArray(IEnumerable<int> values)
        {
            this.FromArray(Array.ConvertAll<int, String>(values.AsArray(), Convert.ToString));
        }

        /// <summary>
        /// Loads the values from specified sequence
        /// </summary>
        /// <param name="values">The values.</param>
        public void FromArray(IEnumerable<bool> values)
        {
            // Flags are written as "True" and "False" here, whereas PropertyItem writes them as
            // "1" and "0".
            this.FromArray(Array.ConvertAll<bool, String>(values.AsArray(), Convert.ToString));
        }

        #endregion

        #region IReplicable<IStringCollection> Members

        /// <summary>
        /// Returns a new object that is a copy of current object.
        /// </summary>
        /// <returns>
        /// Clone of current object.
        /// </returns>
        public StringCollection Clone()
        {
            return new StringCollection(this);
        }

        /// <summary>
        /// Merges the specified URIs.
        /// </summary>
        /// <param name="uris">The URIs to merge with.</param>
        /// <param name="ignoreCase">If set to <c>true</c> uses case insensitive comparison.</param>
        /// <returns>The merged collection.</returns>
        public StringCollection Merge(StringCollection uris, Boolean ignoreCase)
        {
            // A null argument is passed on as null, and the overload below then returns just the
            // distinct items of this collection.
            return Merge(uris?.ToArray(), ignoreCase);
        }

        /// <summary>
        /// Merges the specified URIs.
        /// </summary>
        /// <param name="uris">The URIs to merge with.</param>
        /// <returns>The merged collection.</returns>
        public StringCollection Merge(IEnumerable<String> uris)
        {
            // The overload without the flag compares case-insensitively.
            return Merge(uris, true);
        }

        /// <summary>
        /// Merges the specified URIs.
        /// </summary>
        /// <param name="uris">The URIs to merge with.</param>
        /// <param name="ignoreCase">If set to <c>true</c> uses case insensitive comparison for <paramref name="uris"/>.</param>
        /// <returns>The merged collection.</returns>
        public StringCollection Merge(IEnumerable<String> uris, Boolean ignoreCase)
        {
            // Duplicates are removed from this collection as well as from the argument, and with
            // ignoreCase the comparison is case-insensitive. The order of the result follows the
            // enumeration order of the HashSet.
            var uriSet = new HashSet<String>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            foreach (var item in this) uriSet.Add(item);
            if (uris == null) return new StringCollection(uriSet);
            foreach (var uri in uris) uriSet.Add(uri);

            return new StringCollection(uriSet);
        }

        #endregion

        /// <summary>
        /// The index of the first item equal to value (ignoring case when asked), or -1.
        /// </summary>
        public int IndexOf(String value, Boolean ignoreCase)
        {
            var comparison = ignoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;
            for (int i = 0; i < Count; i++)
            {
                if (String.Equals(this[i], value, comparison)) return i;
            }
            return -1;
        }

        /// <summary>
        /// Drops every later repeat of an item (compared ignoring case when asked), keeping the
        /// first one where it stands.
        /// </summary>
        public void RemoveDuplicates(Boolean ignoreCase = true)
        {
            var seen = new HashSet<String>(ignoreCase ? StringComparer.OrdinalIgnoreCase : StringComparer.Ordinal);
            for (int i = 0; i < Count; )
            {
                if (seen.Add(this[i] ?? String.Empty)) i++;
                else RemoveAt(i);
            }
        }

        /// <summary>
        /// Removes the first item equal to value (ignoring case when asked); false when none is.
        /// </summary>
        public Boolean Remove(String value, Boolean ignoreCase)
        {
            int index = IndexOf(value, ignoreCase);
            if (index < 0) return false;
            RemoveAt(index);
            return true;
        }

        /// <summary>
        /// Determines whether the collection has the specified object elements at the same relative locations.
        /// </summary>
        /// <param name="values">A collection of the same type as this one that contains elements to test.</param>
        /// <returns><see langword="true"/> if the collection has the new string values at the same relative positions.</returns>
        /// <exception cref="ArgumentNullException">Thrown if <paramref name="values" /> is null.</exception>
        public Boolean SequenceEquals(IEnumerable<String> values)
        {
            // Compares items with the default string comparison, which is ordinal and
            // case-sensitive.
            return this.SequenceEqual(values);
        }

        #region Constructors


        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class loaded from supplied text. 
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="delimiter">The delimiter.</param>
        /// <param name="options">Indicates whether to omit empty strings or not.</param>
        public StringCollection(String text, String delimiter = " ", SplitOptions options = SplitOptions.None)
            : this()
        {
            FromText(text, delimiter, options);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class loaded from supplied text. 
        /// </summary>
        /// <param name="text">The text.</param>
        /// <param name="delimiters">The delimiters.</param>
        /// <param name="options">Indicates whether to omit empty strings or not.</param>
        public StringCollection(String text, String[] delimiters, SplitOptions options = SplitOptions.None)
            : this()
        {
            FromText(text, delimiters, options);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class from sequences.
        /// </summary>
        /// <param name="values">Sequence of the values.</param>
        public StringCollection(IEnumerable<int> values)
            : this()
        {
            FromArray(values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class from sequences.
        /// </summary>
        /// <param name="values">Sequence of the values.</param>
        public StringCollection(IEnumerable<double> values)
            : this()
        {
            FromArray(values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class from sequences.
        /// </summary>
        /// <param name="values">Sequence of the values.</param>
        public StringCollection(IEnumerable<DateTime> values)
            : this()
        {
            FromArray(values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class from sequences.
        /// </summary>
        /// <param name="values">Sequence of the values.</param>
        public StringCollection(IEnumerable<bool> values)
            : this()
        {
            FromArray(values);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class.
        /// </summary>
        public StringCollection()
            : base(50)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class with the given capacity.
        /// </summary>
        /// <param name="capacity">The initial capacity.</param>
        public StringCollection(int capacity)
            : base(capacity)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class from a sequence of strings.
        /// </summary>
        /// <param name="values">Sequence of the strings.</param>
        public StringCollection(IEnumerable<String> values)
            : base(values)
        { }

        /// <summary>
        /// Initializes a new instance of the <see cref="StringCollection"/> class from a sequence of strings.
        /// </summary>
        /// <param name="values">Sequence of the strings.</param>
        /// <param name="sort">If set to <c>true</c> the values are sorted.</param>
        public StringCollection(IEnumerable<String> values, Boolean sort)
            : base(values, sort)
        { }
        #endregion
    }
}

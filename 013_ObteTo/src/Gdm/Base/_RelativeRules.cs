/*
 * Declares the contract for an ordered list of RelativeRule objects. It offers sorting, search,
 * index-based editing, and XML, JSON, array and text conversion. GetRuleDate returns a single
 * DateTime for the whole list.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Runtime.InteropServices;

namespace ObteTo.Gdm.Base
{
    /// <summary>
    /// Interface for RelativeRules
    /// </summary>
    [Guid("B5BE839C-E6EC-4C55-8F7C-9FD06BC08467")]
    [CLSCompliant(false), EditorBrowsable(EditorBrowsableState.Never)]
    public interface _RelativeRules
    {
        /// <summary>
        /// Sort defaults to SortByMethod.Rank here, unlike the Name default in _PropertyItems and
        /// _SortColumns.
        /// </summary>
        void Sort(SortByMethod sortBy = SortByMethod.Rank);
        string ToXml();
        void FromXml(string xml);
        string ToJson();
        void FromJson(string json);
        RelativeRule[] ToArray();
        /// <summary>
        /// The ref modifier lets an implementation reassign the caller's array variable.
        /// </summary>
        void FromArray(ref RelativeRule[] rules);
        /// <summary>
        /// ToText and FromText take no delimiter, unlike their counterparts in the string and int
        /// collections.
        /// </summary>
        string ToText();
        void FromText(string text);
        RelativeRules Clone();
        /// <summary>
        /// excludeId defaults to int.MinValue and ignoreCase to true.
        /// </summary>
        RelativeRule Find(object expression, FindByMethod findBy, int excludeId = -2147483648, bool ignoreCase = true);
        DateTime GetRuleDate();
        void Add(RelativeRule rule);
        void AddRange(RelativeRules rules);
        void Insert(int index, RelativeRule rule);
        void InsertRange(int index, RelativeRules rules);
        RelativeRules GetRange(int index, int count);
        bool Swap(int fromIndex, int toIndex);
        void RemoveRange(int index, int count);
        void Reverse();
        void ReverseRange(int index, int count);
        RelativeRule this[int index] { get; set; }
        int IndexOf(RelativeRule rule);
        void Remove(RelativeRule rule);
        bool Contains(RelativeRule rule);
        void Clear();
        void RemoveAt(int index);
        IEnumerator GetEnumerator();
        int Count { get; }
        string ToString();
        int GetHashCode();
        bool Equals(object obj);
    }
}
